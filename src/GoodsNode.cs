// 物品数据
public class GoodsNode : IGridDataHolder
{
    public int TypeId;
    public int Num;
    public GoodsConfig Config;

    // type、id、star、bind 是服务器物品记录的其余字段，界面不显示
    public GoodsNode Init(int type, int typeId, int num, int id, int star, int bind, GoodsConfig config)
    {
        TypeId = typeId;
        Num = num;
        Config = config;
        // Returns itself, so a node can be built and filled in one expression.
        return this;
    }

    // 条目上显示的文字：名字×数量
    public override string ToString()
    {
        // A goods named Gold with Num 3 shows as Gold×3.
        return Config.name + "×" + Num;
    }
}
