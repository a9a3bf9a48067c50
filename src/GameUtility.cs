/// <summary>
/// Holds only the asset bundle type that UnitFactory.AssetBundleDownload takes.
/// </summary>
public class GameUtility
{
    // 资源包类型
    public enum AssetBundleType
    {
        Unit,
    }
}
