/*
 * Hero configs from the hero table, looked up without throwing: an unknown id gives null.
 */
using System.Collections.Generic;

// 英雄配置
public class MyHeroManager
{
    readonly Dictionary<int, HeroConfig> _heroes = MyActivityManage.Table<Dictionary<int, HeroConfig>>("hero");

    // 没有该英雄时返回 null
    public HeroConfig GetHeroConfig(int id)
    {
        HeroConfig config;
        _heroes.TryGetValue(id, out config);
        return config;
    }
}
