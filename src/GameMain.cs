/*
 * Connects once on Awake; after that, every frame dispatches the server messages queued so far.
 */
using UnityEngine;

// 游戏启动脚本：连接服务器，每帧分发收到的消息
public class GameMain : MonoBehaviour
{
    void Awake()
    {
        mySingleton<MyNetManager>.Instance.Connect();
    }

    void Update()
    {
        mySingleton<MyNetManager>.Instance.Update();
    }
}
