using System;

/// <summary>
/// The active pay way (a flag; 524288 is the Intouch carrier plug-in, current3rdPayID the
/// third-party one) and real-money payments: through the plug-in when one is active, else the store.
/// </summary>
public static class Payment
{
    public const int PAY_INTOUCH = 524288;
    const int PAY_CANCEL = -100000000;

    public static int current3rdPayID = 512;
    private static bool paying;

    private static int currentPayWay;
    private static PayAnd_Intouch payPlugin;
    public static int CurrentPayWay { get { return currentPayWay; } }
    public static PayAnd_Intouch PayPlugin { get { return payPlugin; } }

    static Payment()
    {
        SetActivePlugin(GameSettings.PayWay == 1 ? current3rdPayID : ShopInfoManager.savedPayWay);
    }

    public static void SetActivePlugin(int payWay)
    {
        currentPayWay = payWay;
        payPlugin = payWay == PAY_INTOUCH ? new PayAnd_Intouch() : null;
    }

    public static void Pay(int buyId, Action<bool, int> onResult)
    {
        paying = true;
        Action<string> success = _ => { paying = false; onResult(true, 0); };
        Action fail = () => { paying = false; onResult(false, PAY_CANCEL); };
        if (PayPlugin == null)
        {
            PaymentTool.PurchaseProduct(BuyInfoModel.Getname(buyId), string.Empty, success, fail);
            return;
        }
        AdPayCallback.Instance.SetCallback(success, fail);
        PayPlugin.Pay(buyId);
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

    // The carrier plug-in charges through BuyInfoModel's confirm path (BuyConfirm, Pay).
    public static bool NeedShowConfirmDialog()
    {
        return PayPlugin != null;
    }

    public static bool NeedChangePayWay()
    {
        return current3rdPayID != 0;
    }

    public static string GetWMChannelID()
    {
        return string.Empty;
    }
}
