// 战斗类型
public enum BattleType
{
    Maze,
}
