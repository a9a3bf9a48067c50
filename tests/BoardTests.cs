/*
 * Tests drive the maze board scene against an in-process MazeServer whose die and battle coin come
 * from a scripted queue. Open starts the server on a loopback port the system picks, points the
 * client at it and builds the scene. Each test then taps named controls with Do, advances time
 * with Run, and checks the board's texts, hero tile and stars against the server's own fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using proto;
using SmoothMoves;
using UnityEngine;
using Xunit;

public class BoardTests
{
    // The server's die and coin, thrown in this order.
    class Throws : System.Random
    {
        readonly Queue<int> _next;

        public Throws(params int[] next) => _next = new Queue<int>(next);

        /// <summary>
        /// Bounds are ignored and queued values come out in order, so Open's arguments read as die
        /// rolls and coin flips in the order the server asks for them; asking past the end of the
        /// queue throws.
        /// </summary>
        public override int Next(int min, int max) => _next.Dequeue();
    }

    /// <summary>
    /// The current test's server, so assertions can read its Rolls, Pos and Gold directly.
    /// </summary>
    MazeServer _server;

    Scene Open(params int[] throws) => Open(new MazeServer(0, new Throws(throws)));

    Scene Open(MazeServer server)
    {
        _server = server;
        _server.Start();
        // Port is only known after Start, since port 0 lets the system choose, and MAZE_SERVER
        // must be set before Scene.Maze so the scene connects to this server.
        Environment.SetEnvironmentVariable("MAZE_SERVER", "127.0.0.1:" + _server.Port);
        return Scene.Maze();
    }

    static string Clip(Scene scene) => scene.Board.HeroContainer.GetComponentInChildren<BoneAnimation>().clip;

    /// <summary>
    /// The shown stars follow the server's Fails, 3 at first.
    /// </summary>
    static int Stars(Scene scene) => scene.Board.Health.Stars.Count(s => s.activeSelf);

    static string[] Texts(params TextMesh[] texts) => texts.Select(t => t.text).ToArray();

    // Start, wait for the table to stop, tap its mask, walk.
    static void Roll(Scene scene, float walk)
    {
        scene.Do("tap", "StartBtn");
        // 2.5 seconds lets the table stop; the caller's walk time must cover all of the hero's
        // steps.
        scene.Run(2.5f);
        scene.Do("tap", "TableMask");
        scene.Run(walk);
    }

    [Fact]
    public void OpeningShowsTheMapAndTheServersState()
    {
        // A null Random is enough because this test never rolls; the server starts at tile 4 with
        // 160 points, and the board must show that rather than its defaults.
        using var scene = Open(new MazeServer(0, null) { Pos = 4, Score = 160 });
        var board = scene.Board;
        Assert.Equal(new[] { "Start", "Wolf" }, Texts(board.Grid[0], board.Grid[1]));
        Assert.Equal(6, board.Grid.Count(t => t.GetComponentInChildren<UIMazeChest>() != null));
        Assert.Equal("Gold×500", board.GoodsList[0].Name.text);
        Assert.Equal(new[] { false, false, true, true }, board.GoodsList.Select(a => a.Mask.activeSelf));
        Assert.Equal(new[] { 4, 3 }, new[] { scene.HeroTile(), Stars(scene) });
        Assert.Equal("idle", Clip(scene));
        Assert.Equal(0.32f, board.ProgBar.Value);
        // 100 and 200 match the 300 gold that the buying test spends on one die and one star.
        Assert.Equal(new[] { "160", "×5", "100", "200" }, Texts(board.Score, board.TimesText, board.GoldTime, board.GoldHealth));
    }

    [Fact]
    public void RollSpinsTheTableAndItsMaskWalksTheHeroToAPlainTile()
    {
        using var scene = Open(3, 6);
        scene.Do("tap", "StartBtn");
        // A mask tap before the table's 2.5 seconds are up starts no walk: the server has taken a
        // roll, yet the hero is still on tile 1.
        scene.Do("tap", "TableMask");
        scene.Run(2.5f);
        Assert.Equal(new[] { 1, 4 }, new[] { scene.HeroTile(), _server.Rolls });
        Assert.Equal("3", scene.Board.Table.Number.text);
        scene.Do("tap", "TableMask");
        scene.Run(0.5f);
        Assert.False(scene.Board.Table.gameObject.activeSelf);
        Assert.Equal("run", Clip(scene));
        // StartBtn during the walk asks for no roll: Rolls stays 4 and the queued 6 is never
        // thrown; 1 + 3 ends on tile 4, worth 10.
        scene.Do("tap", "StartBtn");
        scene.Run(3);
        Assert.Equal(new[] { 4, 4 }, new[] { scene.HeroTile(), _server.Rolls });
        Assert.Equal(new[] { "10", "×4" }, Texts(scene.Board.Score, scene.Board.TimesText));
    }

    [Fact]
    public void MonsterSendsTheTeamToFightAndTheBoardReplaysEachResult()
    {
        // Die 1 lands on the Wolf at tile 2, which scores nothing until won; the first fight
        // throws 0, a loss costing a star (3 to 2), the second throws 1, a win worth 30.
        using var scene = Open(1, 0, 1, 6);
        Roll(scene, 1.5f);
        scene.Do("tap", "FightBtn");
        scene.Run(0.5f);
        Assert.True(scene.Team.gameObject.activeSelf);
        Assert.Equal(2, Stars(scene));
        scene.Do("tap", "FightBtn");
        scene.Run(0.5f);
        Assert.True(scene.Board.gameObject.activeSelf);
        Assert.Equal("30", scene.Board.Score.text);
        scene.Do("tap", "StartBtn");
        scene.Run(0.5f);
        Assert.True(scene.Board.Table.gameObject.activeSelf);
    }

    [Fact]
    public void BoxActivatesItsChestAndOnlyThenItsTapOpensIt()
    {
        using var scene = Open(2, 6);
        // The TextMesh of each chest on the grid, in grid order.
        var chests = scene.Board.Grid.Select(t => t.GetComponentInChildren<UIMazeChest>()).Where(c => c != null).Select(c => c.GetComponent<TextMesh>()).ToArray();
        // Tapped before its box is reached, chest 1 must not open; it still reads Have afterwards.
        scene.Do("tap", "Chest", "1");
        // Die 2 takes the hero from tile 1 to tile 3.
        Roll(scene, 2.5f);
        scene.Do("tap", "Chest", "2");
        scene.Do("tap", "StartBtn");
        Assert.Equal(new[] { "Have", "Lock" }, Texts(chests[0], chests[1]));
        scene.Do("tap", "Chest", "1");
        scene.Do("tap", "StartBtn");
        scene.Run(0.5f);
        Assert.Equal("Getit", chests[0].text);
        Assert.True(scene.Board.Table.gameObject.activeSelf);
    }

    [Fact]
    public void MoveTileChainsAMoveBack()
    {
        // Die 5 reaches tile 6, a move tile that chains back to 4; the server scores only the tile
        // it ends on, so 10 as in the plain-tile test.
        using var scene = Open(5);
        Roll(scene, 7);
        Assert.Equal(new[] { 4, 4 }, new[] { scene.HeroTile(), _server.Pos });
        Assert.Equal("10", scene.Board.Score.text);
    }

    [Fact]
    public void BuyingADieOrAStarSpendsGoldAndTooLittleGoldIsRefused()
    {
        using var scene = Open();
        // One die and one star cost 100 and 200 of the 1000 gold, leaving 700, with rolls going
        // from 5 to 6 and stars from 3 to 4.
        scene.Do("tap", "BuyTimesBtn");
        scene.Do("tap", "BuyHeathBtn");
        scene.Run(0.5f);
        Assert.Equal("×6", scene.Board.TimesText.text);
        Assert.Equal(new[] { 4, 700 }, new[] { Stars(scene), _server.Gold });
        // With 150 gold, below the star's 200, the server answers its unchanged state, so stars
        // and gold stay as they are.
        _server.Gold = 150;
        scene.Do("tap", "BuyHeathBtn");
        scene.Run(0.5f);
        Assert.Equal(new[] { 4, 150 }, new[] { Stars(scene), _server.Gold });
    }

    [Fact]
    public void DescriptionShowsAndHidesHeroTapAnimatesAndCloseHidesTheBoard()
    {
        using var scene = Open();
        scene.Do("tap", "DescBtn");
        Assert.True(scene.Board.Desc.activeSelf);
        scene.Do("tap", "DescMask");
        Assert.False(scene.Board.Desc.activeSelf);
        scene.Do("tap", "HeroContainer");
        Assert.NotEqual("idle", Clip(scene));
        scene.Do("tap", "ClostBtn");
        Assert.False(scene.Board.gameObject.activeSelf);
    }

    [Fact]
    public void StateWithOtherThanOneEntryIsIgnored()
    {
        using var scene = Open();
        var state = new t_maze_state { pos = 5, score = 99 };
        // Only a list of exactly one state is applied: the empty and the two-entry list both leave
        // the hero on tile 1 and the score at 0, though the state says tile 5 and 99.
        scene.Board.SetInfo(new List<t_maze_state>());
        scene.Board.SetInfo(new List<t_maze_state> { state, state });
        Assert.Equal(1, scene.HeroTile());
        Assert.Equal("0", scene.Board.Score.text);
    }
}
