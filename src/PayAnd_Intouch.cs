/// <summary>
/// The Intouch carrier billing plug-in (pay way 524288). Pay point n has pay code n + 1 in four
/// digits; it charges through the billing SDK, which answers to PayCallback.
/// </summary>
public class PayAnd_Intouch
{
    /// <summary>
    /// "0000" when the pay point has no pay code.
    /// </summary>
    public string GetPayCode(int payPoint)
    {
        return (payPoint + 1).ToString("0000");
    }

    public void Pay(int buyId)
    {
        SwiftSDK.doCharge(GetPayCode(PaymentSettings.GetPayPointFromBuyID(buyId)));
    }
}
