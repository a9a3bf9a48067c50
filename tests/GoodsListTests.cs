/*
 * Tests of the goods carousel: items sit in 100-unit slots from 100 to 500, and the one at 300 is
 * the selected one, at scale 1.5, with its name and description shown. Swipes and taps scroll the
 * slots with wrap-around, and SetGoods and Clear rebuild or hide the items. Tests run one at a
 * time, because every scene shares static state such as MonoBehaviour.All and Input.
 */
using System.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GoodsListTests
{
    static readonly int[] Ids = { 1001, 1002, 1003, 1004, 1005 };

    /// <summary>
    /// Only active items count, since hidden items stay in the tree and GetComponentsInChildren
    /// returns inactive ones too.
    /// </summary>
    static UIDayLoginGoodsItem[] Items(Scene scene) => scene.List.gameObject.GetComponentsInChildren<UIDayLoginGoodsItem>().Where(i => i.gameObject.activeSelf).ToArray();

    /// <summary>
    /// item is 1-based; only that item shows its selection icon, it sits in the centre slot at 300
    /// at scale 1.5, and its name heads both the shown name and the single-goods panel's name.
    /// </summary>
    static void AssertSelected(Scene scene, int item, string name)
    {
        var items = Items(scene);
        Assert.Equal(new[] { item }, Enumerable.Range(1, items.Length).Where(i => items[i - 1].SelecdIcon.gameObject.activeSelf));
        Assert.Equal(300, items[item - 1].transform.localPosition.y);
        Assert.Equal(1.5f, items[item - 1].transform.localScale.x);
        Assert.Equal(name, scene.List.ShowGoodsName.text);
        Assert.StartsWith(name, scene.List.GoodsOne.Name.text);
    }

    [Fact]
    public void SetDataFillsTheListCentresTheLastItemAndShowsItsWrappedDescription()
    {
        using var scene = Scene.Goods(Ids.Take(3));
        scene.SetGoods(Ids);
        scene.Run(0.5f);
        Assert.Equal(new float[] { 100, 200, 300, 400, 500 }, Items(scene).Select(i => i.transform.localPosition.y).OrderBy(y => y));
        AssertSelected(scene, 5, "Skill Scroll");
        var lines = scene.List.ShowGoodsDesc.text.Split('\n');
        // The font gives 8 units a character, so a line within 150 units holds at most 18
        // characters; joining the lines with spaces must give back the configured text, so breaks
        // fall only at spaces.
        Assert.True(lines.Length > 1 && lines.All(line => line.Length * 8 <= 150));
        Assert.Equal(mySingleton<MyActivityManage>.Instance.DayGoodsDescConfig[1005].desc, string.Join(" ", lines));
        scene.SetGoods(Ids.Take(3));
        scene.Run(0.5f);
        // Rebuilt for three ids, the items fill slots 100 to 300 again.
        Assert.Equal(new float[] { 300, 100, 200 }, Items(scene).Select(i => i.transform.localPosition.y));
        Assert.Equal("Gem", scene.List.ShowGoodsName.text);
    }

    [Fact]
    public void SwipeScrollsOneSlotWrapsRoundAndSelectsTheCentredItem()
    {
        using var scene = Scene.Goods(Ids);
        scene.Do("swipe", "100", "0");
        scene.Run(0.5f);
        // A swipe of 100 moves every item up one slot, 500 wrapping to 100, which brings item 4
        // from 200 to the centre.
        Assert.Equal(new float[] { 500, 100, 200, 300, 400 }, Items(scene).Select(i => i.transform.localPosition.y));
        AssertSelected(scene, 4, "Hero Card");
    }

    [Fact]
    public void ShortAndMidAnimationSwipesAreIgnored()
    {
        using var scene = Scene.Goods(Ids);
        // A swipe of 50 is too short to scroll; of two swipes of -100 in a row, the second comes
        // mid-animation and is dropped, so item 1 moves just one slot, from 400 to the centre.
        scene.Do("swipe", "50", "0");
        scene.Run(0.5f);
        AssertSelected(scene, 5, "Skill Scroll");
        scene.Do("swipe", "-100", "0");
        scene.Do("swipe", "-100", "0");
        scene.Run(0.5f);
        AssertSelected(scene, 1, "Gold");
    }

    [Fact]
    public void TappedItemScrollsToTheCentreAndIsSelected()
    {
        using var scene = Scene.Goods(Ids);
        scene.Do("tap", "Item", "2");
        scene.Run(0.5f);
        // Item 2 comes from 500 to 300 in one two-slot scroll; items pushed below 100 wrap round
        // to the top, as item 4 goes from 200 to 500.
        Assert.Equal(new float[] { 200, 300, 400, 500, 100 }, Items(scene).Select(i => i.transform.localPosition.y));
        AssertSelected(scene, 2, "Stamina Potion");
    }

    [Fact]
    public void ClearHidesEveryItem()
    {
        using var scene = Scene.Goods(Ids);
        scene.List.Clear();
        Assert.Empty(Items(scene));
    }
}
