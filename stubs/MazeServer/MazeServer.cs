// Stand-in for the game server: it answers the maze requests of one player on loopback, with the
// client's proto messages and config tables.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using ProtoBuf;
using proto;

public class MazeServer
{
    // The player: tile, score, rolls left, fails left, whether the tile's action is done, gold.
    public int Pos = 1, Score, Rolls = 5, Fails = 3, Finish = 1, Gold = 1000;
    readonly Random _random;
    readonly TcpListener _listener;

    // random throws the die and the battle's coin.
    public MazeServer(int port, Random random)
    {
        _random = random;
        _listener = new TcpListener(IPAddress.Loopback, port);
    }

    public int Port => ((IPEndPoint)_listener.LocalEndpoint).Port;

    // Settings: MAZE_SERVER (host:port, as the client's) and MAZE_SEED.
    static void Main()
    {
        var seed = Environment.GetEnvironmentVariable("MAZE_SEED");
        var server = new MazeServer(int.Parse(MyNetManager.Server[1]), seed == null ? new Random() : new Random(int.Parse(seed)));
        server.Start();
        Console.WriteLine("maze server on 127.0.0.1:" + server.Port);
        Thread.Sleep(Timeout.Infinite);
    }

    // One player, so one client at a time.
    public void Start()
    {
        _listener.Start();
        new Thread(() =>
        {
            while (true) Serve(_listener.AcceptTcpClient());
        }) { IsBackground = true }.Start();
    }

    void Serve(TcpClient client)
    {
        try
        {
            var stream = client.GetStream();
            object request;
            while (Serializer.NonGeneric.TryDeserializeWithLengthPrefix(stream, PrefixStyle.Base128, MessageId.Type, out request))
            {
                var answer = Answer(request);
                Serializer.NonGeneric.SerializeWithLengthPrefix(stream, answer, PrefixStyle.Base128, MessageId.Of(answer));
            }
        }
        catch (IOException) { }//the client went away
        client.Close();
    }

    // A request it refuses (no rolls, too little gold) answers the unchanged state.
    object Answer(object request)
    {
        var config = mySingleton<MyActivityManage>.Instance;
        var cell = config.MazeCellListConfig[Pos];
        switch (request)
        {
            case m_maze_roll_tos _ when Rolls > 0:
                int num = _random.Next(1, 7);
                Rolls--;
                Move(num);
                //怪物要打赢才算完成；其余格子到达即完成并得分
                cell = config.MazeCellListConfig[Pos];
                Finish = cell.type == (int)MazeCellType.eMonster ? 0 : 1;
                Score += Finish * cell.arg;
                return new m_maze_roll_toc { num = num };
            case m_maze_roll_times_buy_tos _ when Gold >= config.MazeConfig.roll_times_buy_gold:
                Gold -= config.MazeConfig.roll_times_buy_gold;
                Rolls++;
                break;
            case m_maze_fail_times_buy_tos _ when Gold >= config.MazeConfig.battle_fail_times_buy_gold:
                Gold -= config.MazeConfig.battle_fail_times_buy_gold;
                Fails++;
                break;
            case m_maze_battle_tos _:
                int win = _random.Next(0, 2);
                if (win == 1) Finish = 1;
                else if (Fails > 0) Fails--;
                Score += win * cell.arg;
                return new m_maze_battle_result_toc { battle_result = win, maze_state = { State() } };
        }
        return new m_maze_state_toc { maze_state = { State() } };
    }

    // As the client walks: clamped to the board, move tiles chained.
    void Move(int step)
    {
        var cells = mySingleton<MyActivityManage>.Instance.MazeCellListConfig;
        Pos = Math.Clamp(Pos + step, 1, cells.Count);
        if (cells[Pos].type == (int)MazeCellType.eMove) Move(cells[Pos].arg);
    }

    t_maze_state State() => new t_maze_state { pos = Pos, score = Score, remain_roll_times = Rolls, remail_fail_times = Fails, finish = Finish };
}
