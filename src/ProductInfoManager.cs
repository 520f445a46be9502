public class ProductInfoManager
{
    private static readonly ProductInfoManager mInstance = new ProductInfoManager();

    public static ProductInfoManager GetInstance()
    {
        return mInstance;
    }

    /// <summary>
    /// The store product of a pay code (PayAnd_Intouch), priced as its shop row.
    /// </summary>
    public ProductInfo GetProduct(string payCode)
    {
        ShopInfo info = ShopInfoData.datas[PaymentSettings.BuyIds[int.Parse(payCode) - 1]];
        return new ProductInfo { PriceWord = (info.PharseCurrency / 100f).ToString("0.00") };
    }
}
