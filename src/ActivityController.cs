/*
 * Turns each maze action into one request sent through MyNetManager, and routes the answers that
 * MyNetManager.Update hands over on the main thread. State and roll answers go straight to the
 * registered UICheckerboard, so GetUI throws if that panel has not registered yet. A battle result
 * is stored on MyActivityManage and the board is shown again rather than updated directly. Other
 * message types are ignored.
 */
using proto;

// 活动消息：迷宫的请求与应答
public class ActivityController
{
    public void MazeState()
    {
        Send(new m_maze_state_tos());
    }

    public void MazeRoll()
    {
        Send(new m_maze_roll_tos());
    }

    public void MazeRollTimesBuy()
    {
        Send(new m_maze_roll_times_buy_tos());
    }

    public void MazeFailTimesBuy()
    {
        Send(new m_maze_fail_times_buy_tos());
    }

    public void MazeBattle()
    {
        Send(new m_maze_battle_tos());
    }

    static void Send(object message)
    {
        mySingleton<MyNetManager>.Instance.Send(message);
    }

    public void OnMessage(object message)
    {
        var ui = mySingleton<MyUIManager>.Instance.UI_Control;
        switch (message)
        {
            case m_maze_state_toc state:
                ((UICheckerboard)ui.GetUI(UIConfig.ui_Checkerboard)).SetInfo(state.maze_state);
                break;
            case m_maze_roll_toc roll:
                ((UICheckerboard)ui.GetUI(UIConfig.ui_Checkerboard)).RollResult(roll);
                break;
            case m_maze_battle_result_toc result:
                //回到棋盘后由 _OnActived 重放
                mySingleton<MyActivityManage>.Instance.SaveMazeBattle = true;
                mySingleton<MyActivityManage>.Instance.SaveMazeBattleResult = result;
                ui.ShowUI(UIConfig.ui_Checkerboard, 0);
                break;
        }
    }
}
