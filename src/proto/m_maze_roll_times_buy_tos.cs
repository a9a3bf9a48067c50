using ProtoBuf;

namespace proto
{
    // 用金币买一次骰子
    [ProtoContract]
    public class m_maze_roll_times_buy_tos
    {
    }
}
