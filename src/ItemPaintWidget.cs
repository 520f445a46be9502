/*
 * Each item is built from a prefab for one paint index of the current car. Create works out the
 * item's centred x slot and shows the currency mark when the paint is locked. A tap changes the
 * car's paint, then calls the paint-change handler and the buy-button reset handler, in that
 * order. Buying unlocks the paints through PaintInfoManager, then redraws every sibling item and
 * hides this item's button.
 */
using UnityEngine;

/// <summary>
/// One paint of the current car in the paint panel; a tap picks it, a locked one shows its price
/// mark and, when picked, the buy button for the paints.
/// </summary>
public class ItemPaintWidget : AbstractWidget
{
    const float STEP = 120;
    const float BUY_WIDTH = 100;

    public UISprite imgPaint;
    public GameObject WidgetCurrency;
    public LabelButtonWidget btnBuy;

    private int index;
    private float posX;
    private AbstractController controller;
    private UIEventListener.VoidDelegate delChangePaint;
    private UIEventListener.VoidDelegate delResetBuyBtn;

    public static void Create(GameObject parent, AbstractController controller, int index, int count,
        UIEventListener.VoidDelegate delChangePaint, UIEventListener.VoidDelegate delResetBuyBtn)
    {
        GameObject obj = NGUITools.AddChild(parent, Resources.Load("Prefab/Widget/ItemPaint") as GameObject);
        obj.name = "ItemPaint" + index;
        ItemPaintWidget item = obj.GetComponent<ItemPaintWidget>();
        item.index = index;
        // This centres the row on x = 0. With four paints, indexes 0 to 3 sit at -180, -60, 60 and
        // 180; for index 0 that is (0 - 1.5) * 120 = -180.
        item.posX = (index - (count - 1) / 2f) * STEP;
        item.controller = controller;
        item.delChangePaint = delChangePaint;
        item.delResetBuyBtn = delResetBuyBtn;
        item.btnBuy.SetDelegate(item.Buy);
        item.UpdateInfo();
    }

    void OnClick()
    {
        CarInfoManager.GetCurrentCarInfo().ChangePaint(index);
        delChangePaint(gameObject);
        delResetBuyBtn(gameObject);
    }

    void Buy(GameObject btn)
    {
        PaintInfoManager.UnlockAll(controller, delegate
        {
            // The unlock affects every paint, so the callback redraws all the items under the same
            // parent, not just this one.
            foreach (ItemPaintWidget item in transform.parent.GetComponentsInChildren<ItemPaintWidget>())
            {
                item.UpdateInfo();
            }
            HideBuyBtn();
        });
    }

    private PaintInfo Paint
    {
        // The paint is read again on each use, so the item follows whichever car is current at the
        // time of the call.
        get { return CarInfoManager.GetCurrentCarInfo().PaintArray[index]; }
    }

    public void UpdateInfo()
    {
        imgPaint.spriteName = "Paint" + Paint.Id;
        WidgetCurrency.SetActive(Paint.IsLocked);
    }

    public void ShowBuyBtn()
    {
        btnBuy.gameObject.SetActive(Paint.IsLocked);
    }

    public void HideBuyBtn()
    {
        btnBuy.gameObject.SetActive(false);
    }

    // Items after the picked one make room for its buy button.
    public void MoveBack()
    {
        transform.localPosition = new Vector3(posX, 0, 0);
    }

    public void MoveForward()
    {
        transform.localPosition = new Vector3(posX + BUY_WIDTH, 0, 0);
    }
}
