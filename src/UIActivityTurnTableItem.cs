// 转盘格子
public class UIActivityTurnTableItem
{
    public enum ItemName
    {
        /// <summary>
        /// Value 0; InitTable sets the spin to it, which shows 1.
        /// </summary>
        eOne,//第一格
    }
}
