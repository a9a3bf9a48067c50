// 日签到物品描述
public class DayGoodsDescConfig
{
    /// <summary>
    /// Text read from the day_goods_desc table of config.json by MyActivityManage.
    /// </summary>
    public string desc;
}
