// The start: Unity's part and no more (commands in the README). It builds the scene that the
// prefabs would hold, runs frames, delivers taps and swipes, and prints what is on screen.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using SmoothMoves;
using UnityEngine;

public class Scene : IDisposable
{
    /// <summary>
    /// Every node the scene builds hangs under Root, so Dispose destroying it removes them all.
    /// </summary>
    public readonly GameObject Root = new GameObject("Scene");
    public UIActivityGoodsList List;
    public UICheckerboard Board;
    public UIEmbattle Team;

    static void Main(string[] args)
    {
        // "maze" builds the board; any other first word builds the goods list from the remaining
        // arguments, each parsed as an int id, e.g. "goods 3 5" gives ids 3 and 5.
        var scene = args[0] == "maze" ? Maze() : Goods(args.Skip(1).Select(int.Parse));
        scene.Print();
        // Reads until input ends. A line such as "tap Item 2; wait 1" is echoed, split at ';' into
        // commands and each command at spaces into words, then half a second runs before the
        // screen prints.
        for (string line; (line = Console.ReadLine()) != null;)
        {
            Console.WriteLine("> " + line);
            foreach (var command in line.Split(';')) scene.Do(command.Split(' ', StringSplitOptions.RemoveEmptyEntries));
            scene.Run(0.5f);
            scene.Print();
        }
    }

    // Built inactive and woken when whole, as a loaded prefab.
    Scene()
    {
        // Goods and Maze set it active only after every field is wired.
        Root.SetActive(false);
    }

    static GameObject Node(Transform parent, string name, float x = 0, float y = 0)
    {
        var node = new GameObject(name);
        node.transform.parent = parent;
        node.transform.localPosition = new Vector3(x, y, 0);
        return node;
    }

    static T Add<T>(Transform parent, string name) where T : Component => Node(parent, name).AddComponent<T>();

    // Each public field that holds a part gets a node of the field's name, as in the prefab.
    static void Wire(Component part)
    {
        // Only public fields are visited; arrays such as GoodsList or Stars are not
        // UnityEngine.Object, so they are filled by hand later.
        foreach (var field in part.GetType().GetFields().Where(f => typeof(UnityEngine.Object).IsAssignableFrom(f.FieldType)))
        {
            var node = Node(part.transform, field.Name);
            // A GameObject field gets the node, a Transform field its transform, and any other
            // type a component of that type added to it. For UIDayLoginGoodsItem, SelecdIcon
            // becomes the transform of node "SelecdIcon" and Name a TextMesh on node "Name";
            // GoodsData is not a UnityEngine.Object, so it stays null.
            field.SetValue(part, field.FieldType == typeof(GameObject) ? node : field.FieldType == typeof(Transform) ? node.transform : (object)node.AddComponent(field.FieldType));
        }
    }

    static UIDayLoginGoodsItem Item(Transform parent, string name)
    {
        var item = Add<UIDayLoginGoodsItem>(parent, name);
        Wire(item);
        // Starts hidden, so Print marks an item [selected] only once something shows it.
        item.SelecdIcon.gameObject.SetActive(false);
        return item;
    }

    public static Scene Goods(IEnumerable<int> ids)
    {
        var scene = new Scene();
        var root = scene.Root.transform;
        var list = scene.List = Add<UIActivityGoodsList>(root, "GoodsList");
        list.ItemSize = new Vector2(80, 80);
        list.Gap = new Vector2(20, 20);
        list.MySwipe = Add<UISwipeDetector>(root, "Swipe");
        list.ShowGoodsName = Add<TextMesh>(root, "GoodsName");
        list.ShowGoodsDesc = Add<TextMesh>(root, "GoodsDesc");
        list.GoodsOne = Item(root, "GoodsOne");
        list.Template = Item(root, "Item");
        // Only Item gets a tk2dUIItem, which UIDayLoginGoodsItem.Awake needs before it listens for
        // clicks; GoodsOne gets none.
        list.Template.gameObject.AddComponent<tk2dUIItem>();
        list.Template.gameObject.SetActive(false);
        scene.Root.SetActive(true);
        scene.SetGoods(ids);
        // Runs half a second of frames before the first Print.
        scene.Run(0.5f);
        return scene;
    }

    // As the sign-in screen would.
    public void SetGoods(IEnumerable<int> ids) => List.SetData(ids.Select(id => (IGridDataHolder)new GoodsNode().Init(1, id, 1, 0, 1, 0, MyGoodsManager.Instance.GetGoodsConfig(id))).ToList());

    // The board, its team screen, and the start script.
    public static Scene Maze()
    {
        var scene = new Scene();
        var root = scene.Root.transform;
        // GameMain's Awake connects to the server once Root is active, and its Update dispatches
        // answers every frame.
        scene.Root.AddComponent<GameMain>();
        var board = scene.Board = Add<UICheckerboard>(root, "Board");
        var t = board.transform;
        Wire(board);
        // A second pass fills the turntable's own fields, such as Number, because Wire fills only
        // one level.
        Wire(board.Table);
        board.GO_OR_BACK = true;
        // Wire skips array fields, so the four award slots are built by hand, each named Award and
        // wired for Name and Mask.
        board.GoodsList = new UIGuildWarBestGoodsItem[4];
        for (int i = 0; i < 4; i++) Wire(board.GoodsList[i] = Add<UIGuildWarBestGoodsItem>(t, "Award"));
        // Five star nodes for UIGuardStar.ShowStar; this is also an array that Wire skips.
        board.Health.Stars = Enumerable.Range(0, 5).Select(i => Node(board.Health.transform, "Star")).ToArray();
        board.Desc.SetActive(false);
        // Each mask is reparented so it sits inside what it covers and is hidden along with it.
        board.DescMask.transform.parent = board.Desc.transform;
        board.TableMask.transform.parent = board.Table.transform;
        board.Table.gameObject.SetActive(false);
        // UIMazeChest writes its state into a TextMesh and listens on a tk2dUIItem on its own
        // object, so the chest node gets both.
        board.Chest.gameObject.AddComponent<TextMesh>();
        board.Chest.gameObject.AddComponent<tk2dUIItem>();
        board.Chest.gameObject.SetActive(false);
        // The path: right, up, back left, up, then right again.
        board.Grid = new TextMesh[mySingleton<MyActivityManage>.Instance.MazeCellListConfig.Count];
        float x = -40, y = 0;
        for (int i = 1; i <= board.Grid.Length; i++)
        {
            // Tiles are 40 apart. Tiles 1 to 9 run right along y 0 from x 0 to 320, 10 to 13 go up
            // to y 160, 14 to 21 run back left to x 0, 22 and 23 go up to y 240, and from 24 the
            // path runs right again; tile 14 sits at (280, 160).
            if (i <= 9 || i >= 24) x += 40;
            else if (i <= 13 || i >= 22) y += 40;
            else x -= 40;
            board.Grid[i - 1] = Node(t, "Tile", x, y).AddComponent<TextMesh>();
        }
        board.Chest.transform.parent = t;//the template after the tiles: "tap Chest 1" is the first chest on the board
        Wire(scene.Team = Add<UIEmbattle>(root, "Team"));
        // One hero, id 101, which FightBtn hands to the SetEmbattle callback.
        scene.Team.Team = new[] { 101 };
        scene.Root.SetActive(true);
        // Panels register in their Awake once Root is active, so this must follow 122; ShowUI
        // hides every other registered panel, Team included.
        mySingleton<MyUIManager>.Instance.UI_Control.ShowUI(UIConfig.ui_Checkerboard, 0);
        scene.Run(0.5f);
        return scene;
    }

    // Frames of 0.02 s; before each, the answers to the requests sent so far come in.
    public void Run(float seconds)
    {
        // Half a second is about 25 frames of 0.02 s.
        for (float t = 0; t < seconds; t += 0.02f)
        {
            // Each request raised Waiting and each answer lowers it on the receive thread. Waiting
            // for zero, up to 5 s, lets this frame's Update dispatch every answer to requests sent
            // so far.
            SpinWait.SpinUntil(() => mySingleton<MyNetManager>.Instance.Waiting == 0, 5000);
            Time.Frame(0.02f);
        }
    }

    public void Do(params string[] words)
    {
        switch (words[0])
        {
            case "tap":
                var named = Root.GetComponentsInChildren<tk2dUIItem>().Where(b => b.gameObject.name == words[1]);
                // An optional third word picks among buttons with the same name, counting from 1,
                // e.g. "tap Chest 2" for the second; without it the first is tapped.
                named.ElementAt(words.Length > 2 ? int.Parse(words[2]) - 1 : 0).Tap();
                break;
            case "swipe":
                // Two frames: the button goes down at the origin, then comes up at the given
                // point, so a detector that subtracts the down position sees a drag of exactly (x,
                // y).
                Input.mousePosition = new Vector3(0, 0, 0);
                Input.pressed = true;
                Time.Frame(0.02f);
                Input.mousePosition = new Vector3(float.Parse(words[1]), float.Parse(words[2]), 0);
                Input.released = true;
                Time.Frame(0.02f);
                break;
            case "wait":
                Run(float.Parse(words[1]));
                break;
            case "clear":
                List.Clear();
                break;
        }
    }

    // The tile the hero stands on: the one within its offset.
    public int HeroTile()
    {
        var hero = Board.HeroContainer.transform.localPosition;
        // Tiles are at least 40 apart, so a Manhattan distance under 15 matches at most one; a
        // hero at (283, 158) is 5 from tile 14. No match makes FindIndex give -1, hence 0.
        return 1 + Array.FindIndex(Board.Grid, tile => Math.Abs(tile.transform.localPosition.x - hero.x) + Math.Abs(tile.transform.localPosition.y - hero.y) < 15);
    }

    public void Print()
    {
        // Only Goods sets List, so its presence picks the goods printout; otherwise the board's
        // state decides.
        if (List != null)
        {
            var items = List.gameObject.GetComponentsInChildren<UIDayLoginGoodsItem>();
            for (int i = 0; i < items.Length; i++)
            {
                var at = items[i].transform;
                // The number is the item's position among all items found, so hidden items still
                // use up numbers.
                if (at.gameObject.activeSelf) Console.WriteLine("Item " + (i + 1) + ": " + items[i].Name.text + " at " + at.localPosition + " scale " + at.localScale.x + (items[i].SelecdIcon.gameObject.activeSelf ? " [selected]" : ""));
            }
            Console.WriteLine("name: " + List.ShowGoodsName.text + "\ndesc: " + List.ShowGoodsDesc.text + "\nGoodsOne: " + List.GoodsOne.Name.text);
        }
        else if (!Board.gameObject.activeSelf)
        {
            Console.WriteLine(Team.gameObject.activeSelf ? "team screen (tap FightBtn)" : "board closed");
        }
        else
        {
            // A tile holding a chest shows the chest's state text instead of its own.
            var tiles = Board.Grid.Select((tile, i) => (i + 1) + " " + (tile.GetComponentInChildren<UIMazeChest>() is UIMazeChest chest ? "chest " + chest.GetComponent<TextMesh>().text : tile.text));
            Console.WriteLine("tiles: " + string.Join(", ", tiles));
            var hero = Board.HeroContainer;
            // The clip prints as empty when no BoneAnimation is under the hero.
            Console.WriteLine("hero: tile " + HeroTile() + ", playing " + hero.GetComponentInChildren<BoneAnimation>()?.clip + ", facing " + hero.transform.rotation);
            Console.WriteLine("score " + Board.Score.text + ", dice " + Board.TimesText.text + ", stars " + Board.Health.Stars.Count(s => s.activeSelf) + ", progress " + Board.ProgBar.Value + ", prices " + Board.GoldTime.text + " " + Board.GoldHealth.text);
            Console.WriteLine("awards: " + string.Join(", ", Board.GoodsList.Select(a => a.Name.text + (a.Mask.activeSelf ? " (masked)" : ""))));
            Console.WriteLine("table: " + (Board.Table.gameObject.activeSelf ? Board.Table.Number.text : "hidden") + (Board.Desc.activeSelf ? "\ndescription shown" : ""));
        }
    }

    public void Dispose() => GameObject.Destroy(Root);
}
