using ProtoBuf;

namespace proto
{
    // 用金币买一次容错
    [ProtoContract]
    public class m_maze_fail_times_buy_tos
    {
    }
}
