/*
 * Maps message types to numbers and back: the id is the position in Types plus one, so
 * m_maze_state_tos is 1 and m_maze_battle_result_toc is 8. Of gives 0 for a type that is not
 * listed, and Type throws for ids outside 1..8.
 */
using System;

namespace proto
{
    // 消息号：消息在表中的位置加1，作为长度前缀消息的字段号
    public static class MessageId
    {
        static readonly Type[] Types =
        {
            typeof(m_maze_state_tos), typeof(m_maze_state_toc), typeof(m_maze_roll_tos), typeof(m_maze_roll_toc),
            typeof(m_maze_roll_times_buy_tos), typeof(m_maze_fail_times_buy_tos), typeof(m_maze_battle_tos), typeof(m_maze_battle_result_toc),
        };

        public static Type Type(int id)
        {
            return Types[id - 1];
        }

        public static int Of(object message)
        {
            return Array.IndexOf(Types, message.GetType()) + 1;
        }
    }
}
