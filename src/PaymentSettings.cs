public static class PaymentSettings
{
    /// <summary>
    /// The carrier pay point of a buy id, -1 when it has none.
    /// </summary>
    public static int GetPayPointFromBuyID(int buyId)
    {
        return -1;
    }
}
