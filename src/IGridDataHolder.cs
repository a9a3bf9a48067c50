// 列表条目的数据
public interface IGridDataHolder
{
}
