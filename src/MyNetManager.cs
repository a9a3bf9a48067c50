/*
 * Holds one TCP connection. Messages are protobuf objects with a Base128 length prefix, and
 * MessageId turns the prefix's field number into the message type. A background thread
 * deserializes answers into a concurrent queue and lowers Waiting for each one. Send raises
 * Waiting first, so Waiting counts unanswered requests, which Scene.Run waits on. Update, called
 * from GameMain on the main thread, drains the queue into ActivityController, so the UI is touched
 * only there.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using ProtoBuf;
using proto;

// 与游戏服务器的连接：收消息在后台线程，交给控制器在主线程（GameMain.Update）
public class MyNetManager
{
    public ActivityController activitycontroller = new ActivityController();
    readonly ConcurrentQueue<object> _received = new ConcurrentQueue<object>();
    TcpClient _client;
    // 已发出、还没收到应答的请求数（每个请求都有一个应答）
    public int Waiting;

    // 服务器地址 host:port，取自环境变量 MAZE_SERVER，默认本机
    public static string[] Server
    {
        get { return (Environment.GetEnvironmentVariable("MAZE_SERVER") ?? "127.0.0.1:7001").Split(':'); }
    }

    public void Connect()
    {
        if (_client != null) _client.Close();
        _client = new TcpClient(Server[0], int.Parse(Server[1]));
        // Requests still pending on a closed connection will never be answered, so the count
        // starts over.
        Waiting = 0;
        var stream = _client.GetStream();
        new Thread(() => Receive(stream)) { IsBackground = true }.Start();
    }

    void Receive(NetworkStream stream)
    {
        try
        {
            object message;
            while (Serializer.NonGeneric.TryDeserializeWithLengthPrefix(stream, PrefixStyle.Base128, MessageId.Type, out message))
            {
                _received.Enqueue(message);
                Interlocked.Decrement(ref Waiting);
            }
        }
        catch (IOException) { }//连接已关闭
        catch (ObjectDisposedException) { }
    }

    public void Send(object message)
    {
        Interlocked.Increment(ref Waiting);
        Serializer.NonGeneric.SerializeWithLengthPrefix(_client.GetStream(), message, PrefixStyle.Base128, MessageId.Of(message));
    }

    // 主线程：把收到的消息交给控制器
    public void Update()
    {
        object message;
        while (_received.TryDequeue(out message))
        {
            activitycontroller.OnMessage(message);
        }
    }
}
