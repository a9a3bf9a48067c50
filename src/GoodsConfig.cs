// 物品
public class GoodsConfig
{
    /// <summary>
    /// Display name, which GoodsNode.ToString puts before the ×count.
    /// </summary>
    public string name;
}
