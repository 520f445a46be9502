public static class ShopInfoManager
{
    public enum ShopType
    {
        SHOP_COIN,
    }

    // The coin packs (sold for real money), fewest coins first.
    static readonly int[] coinPacks = { 0, 1, 2, 3, 74 };

    /// <summary>
    /// The pay way to go back to when the 3rd-party pay way is switched off: the carrier plug-in.
    /// </summary>
    public static int savedPayWay = Payment.PAY_INTOUCH;

    /// <summary>
    /// The smallest coin pack giving at least currencyAdd coins, else the largest.
    /// </summary>
    public static ShopInfo GetSuitedShopInfo(string shopType, int currencyAdd)
    {
        ShopInfo info = null;
        foreach (int id in coinPacks)
        {
            info = ShopInfoData.datas[id];
            if (info.GoodAmountOrId >= currencyAdd) break;
        }
        return info;
    }

    // NewSettingView calls these for the third-party pay way 1024 only; this game's is 512.
    public static void PreparePayChannel()
    {
    }

    public static void RestorePayChannel()
    {
    }
}
