/*
 * Carries the win flag and the state list; ActivityController stores it on MyActivityManage for
 * the board to replay.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace proto
{
    // 战斗结果（1 胜）与战后状态
    [ProtoContract]
    public class m_maze_battle_result_toc
    {
        [ProtoMember(1)]
        public int battle_result;
        [ProtoMember(2)]
        public List<t_maze_state> maze_state = new List<t_maze_state>();
    }
}
