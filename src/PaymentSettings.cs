public static class PaymentSettings
{
    // The buy ids sold for real money; a buy id's carrier pay point is its place here.
    public static readonly int[] BuyIds = { 0, 1, 2, 3, 4, 5, 8, 10, 13, 16, 17, 18, 20, 21, 52, 74, 73 };

    /// <summary>
    /// The carrier pay point of a buy id, -1 when it has none.
    /// </summary>
    public static int GetPayPointFromBuyID(int buyId)
    {
        return System.Array.IndexOf(BuyIds, buyId);
    }
}
