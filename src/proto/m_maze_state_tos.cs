using ProtoBuf;

namespace proto
{
    // 请求迷宫状态
    [ProtoContract]
    public class m_maze_state_tos
    {
    }
}
