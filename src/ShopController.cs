public class ShopController
{
    // Rows of ShopInfoData for the shop's own offers.
    public enum SHOP_INNER_ID
    {
        FIRST_GIFT = 73,
    }
}
