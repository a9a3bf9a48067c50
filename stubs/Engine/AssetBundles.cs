// Stand-in for the asset bundle library: a namespace for `using AssetBundles;` (it needs a type).
namespace AssetBundles { internal class Placeholder { } }
