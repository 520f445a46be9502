using System;

/// <summary>
/// The active pay way (a flag; 524288 is the Intouch plug-in) and real-money payments, which go
/// to the store through PaymentTool.
/// </summary>
public static class Payment
{
    const int PAY_INTOUCH = 524288;
    const int PAY_CANCEL = -100000000;

    public static int current3rdPayID;
    private static bool paying;

    public static int CurrentPayWay { get; private set; }
    public static PayAnd_Intouch PayPlugin { get; private set; }

    public static void SetActivePlugin(int payWay)
    {
        CurrentPayWay = payWay;
        PayPlugin = payWay == PAY_INTOUCH ? new PayAnd_Intouch() : null;
    }

    public static void Pay(int buyId, Action<bool, int> onResult)
    {
        paying = true;
        PaymentTool.PurchaseProduct(BuyInfoModel.Getname(buyId), string.Empty,
            _ => { paying = false; onResult(true, 0); },
            () => { paying = false; onResult(false, PAY_CANCEL); });
    }

    public static bool IsPaying()
    {
        return paying;
    }

    public static bool CancelPay()
    {
        paying = false;
        return true;
    }

    public static bool HasRMBPayPoint(int buyId)
    {
        return PaymentSettings.GetPayPointFromBuyID(buyId) != -1;
    }

    public static bool NeedShowConfirmDialog()
    {
        return false;
    }

    public static bool NeedChangePayWay()
    {
        return false;
    }

    public static string GetWMChannelID()
    {
        return string.Empty;
    }
}
