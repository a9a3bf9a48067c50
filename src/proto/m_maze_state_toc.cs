/*
 * A list of states, passed as a whole to UICheckerboard.SetInfo.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace proto
{
    // 迷宫状态（拒绝的请求也以它回答）
    [ProtoContract]
    public class m_maze_state_toc
    {
        [ProtoMember(1)]
        public List<t_maze_state> maze_state = new List<t_maze_state>();
    }
}
