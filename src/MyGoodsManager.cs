/*
 * Goods configs from the goods table, built on first Instance; an unknown id throws
 * KeyNotFoundException.
 */
using System.Collections.Generic;

// 物品配置
public class MyGoodsManager : mySingleton<MyGoodsManager>
{
    readonly Dictionary<int, GoodsConfig> _goods = MyActivityManage.Table<Dictionary<int, GoodsConfig>>("goods");

    public GoodsConfig GetGoodsConfig(int id)
    {
        return _goods[id];
    }
}
