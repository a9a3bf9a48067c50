/*
 * The number rolled, handed whole to UICheckerboard.RollResult.
 */
using ProtoBuf;

namespace proto
{
    // 骰子点数
    [ProtoContract]
    public class m_maze_roll_toc
    {
        [ProtoMember(1)]
        public int num;
    }
}
