using ProtoBuf;

namespace proto
{
    // 掷骰子
    [ProtoContract]
    public class m_maze_roll_tos
    {
    }
}
