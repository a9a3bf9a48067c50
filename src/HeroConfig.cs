// 英雄
public class HeroConfig
{
    /// <summary>
    /// Rows come from the hero table in config.json, keyed by id in MyHeroManager.
    /// </summary>
    public int id;
    public int icon;
}
