// 迷宫格子类型，与 config.json 中 maze_cell 的 type 一致
public enum MazeCellType
{
    eMonster = 1,//怪物，进入战斗
    eBox = 2,//宝箱
    eFinish = 3,//无事件，刷新状态
    eMove = 4,//前进或后退 arg 格
}
