using ProtoBuf;

namespace proto
{
    // 迷宫战斗
    [ProtoContract]
    public class m_maze_battle_tos
    {
    }
}
