public class ProductInfoManager
{
    private static readonly ProductInfoManager mInstance = new ProductInfoManager();

    public static ProductInfoManager GetInstance()
    {
        return mInstance;
    }

    /// <summary>
    /// The product of a pay code, null when the store has not given it.
    /// </summary>
    public ProductInfo GetProduct(string payCode)
    {
        return null;
    }
}
