// 迷宫积分奖励档
public class MazeScoreAwardConfig
{
    /// <summary>
    /// Rows come from maze_score_award in config.json, loaded by MyActivityManage.
    /// </summary>
    public int score;
    public int[] goods_tid;
    public int[] goods_num;
}
