/// <summary>
/// A store product, with its price as the store words it.
/// </summary>
public class ProductInfo
{
    public string PriceWord { get; set; }
}
