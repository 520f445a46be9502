// Stand-in for the SyleTec asset bundle library: NewSettingView imports its namespace and uses nothing from it.
namespace SyleTec.AssetsBundle
{
    static class AssetsBundlePlaceholder
    {
    }
}
