/*
 * One state entry; the member numbers 1 to 5 are the protobuf wire tags, so the server's messages
 * must use the same ones.
 */
using ProtoBuf;

namespace proto
{
    // 迷宫状态：所在格、积分、剩余骰子、剩余容错、当前格的事件是否完成(1)
    [ProtoContract]
    public class t_maze_state
    {
        [ProtoMember(1)]
        public int pos;
        [ProtoMember(2)]
        public int score;
        [ProtoMember(3)]
        public int remain_roll_times;
        [ProtoMember(4)]
        public int remail_fail_times;
        [ProtoMember(5)]
        public int finish;
    }
}
