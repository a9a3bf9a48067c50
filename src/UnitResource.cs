// 下载到的单位资源（美术缺失，没有内容）
public class UnitResource
{
}
