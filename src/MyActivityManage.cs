/*
 * Loads config.json once, when the class is first touched, and exposes its sections as typed
 * tables deserialized with Json.NET; Table also serves MyGoodsManager and MyHeroManager. A missing
 * file fails the static initialization. A missing section makes Data[name] null, so the ToObject
 * call throws. The class also holds the latest maze battle result until the board replays it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json.Linq;
using proto;

// 活动配置与迷宫战斗结果的暂存
public class MyActivityManage
{
    // 配置表，随程序发布的 config.json
    static readonly JObject Data = JObject.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "config.json")));

    public Dictionary<int, DayGoodsDescConfig> DayGoodsDescConfig = Table<Dictionary<int, DayGoodsDescConfig>>("day_goods_desc");
    // 迷宫格子，键为从1开始的格子号
    public Dictionary<int, MazeCellConfig> MazeCellListConfig = Table<Dictionary<int, MazeCellConfig>>("maze_cell");
    // 积分奖励，键为档位1..4
    public Dictionary<int, MazeScoreAwardConfig> MazeScoreAwardList = Table<Dictionary<int, MazeScoreAwardConfig>>("maze_score_award");
    public MazeConfig MazeConfig = Table<MazeConfig>("maze");
    // 战斗后回到棋盘时重放的结果
    public bool SaveMazeBattle;
    public m_maze_battle_result_toc SaveMazeBattleResult;

    public static T Table<T>(string name)
    {
        return Data[name].ToObject<T>();
    }
}
