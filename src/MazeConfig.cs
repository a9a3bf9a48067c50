// 迷宫价格
public class MazeConfig
{
    /// <summary>
    /// Read from the maze entry of config.json by MyActivityManage.
    /// </summary>
    public int roll_times_buy_gold;
    public int battle_fail_times_buy_gold;
}
