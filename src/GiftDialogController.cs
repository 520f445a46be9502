using UnityEngine;

/// <summary>
/// Controller of the gift dialog: it offers a shop row through BuyInfoModel; once bought, the gift
/// is got and the handler set here runs.
/// </summary>
public class GiftDialogController : AbstractController
{
    // What the first gift holds (its hint text says so).
    const int GIFT_COIN = 20000;
    const int GIFT_N2O = 10;

    public UILabel labelTitle;
    public UILabel labelInfo;
    public LabelButtonWidget btnBuy;
    public ImageButtonWidget btnClose;

    private ShopInfo shopInfo;
    private UIEventListener.VoidDelegate delGiftGot;

    public void Init(ShopInfo info, UIEventListener.VoidDelegate delClose)
    {
        shopInfo = info;
        labelTitle.text = info.BuyInfo.Name;
        labelInfo.text = info.BuyInfo.Desc;
        btnBuy.SetLabel(string.Format(i18n.GetString(496), info.PharseCurrency / 100f));
        btnBuy.SetDelegate(Buy);
        btnClose.SetDelegate(delClose);
        PushView(this);
    }

    public void SetOnGiftGotHandler(UIEventListener.VoidDelegate del)
    {
        delGiftGot = del;
    }

    void Buy(GameObject button)
    {
        BuyInfoModel.Buy(shopInfo.BuyInfo, this, GiftGot, null);
    }

    void GiftGot(string msg)
    {
        GameSettings.AddCountCoin(GIFT_COIN);
        GameSettings.AddCountN2O(GIFT_N2O);
        shopInfo.IsGot = true;
        ToastWidget.Toast(msg);
        delGiftGot(null);
    }
}
