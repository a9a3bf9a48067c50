// 迷宫格子 (type 见 MazeCellType；eMove 的 arg 为步数，其余为积分)
public class MazeCellConfig
{
    public int type;
    public int arg;
    public string name;
}
