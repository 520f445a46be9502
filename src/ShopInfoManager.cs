public static class ShopInfoManager
{
    public enum ShopType
    {
        SHOP_COIN,
    }

    /// <summary>
    /// The pay way to go back to when the 3rd-party pay way is switched off.
    /// </summary>
    public static int savedPayWay;

    public static ShopInfo GetSuitedShopInfo(string shopType, int currencyAdd)
    {
        return null;
    }

    public static void PreparePayChannel()
    {
    }

    public static void RestorePayChannel()
    {
    }
}
