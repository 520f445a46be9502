/// <summary>
/// A store product, with its price as the store words it.
/// </summary>
public class ProductInfo
{
    private string mPriceWord;

    public string PriceWord { get { return mPriceWord; } set { mPriceWord = value; } }
}
