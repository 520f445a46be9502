using UnityEngine;

public class ItemPaintWidget : AbstractWidget
{
    public static void Create(GameObject parent, AbstractController controller, int index, int count,
        UIEventListener.VoidDelegate delChangePaint, UIEventListener.VoidDelegate delResetBuyBtn)
    {
    }

    public void UpdateInfo()
    {
    }

    public void ShowBuyBtn()
    {
    }

    public void HideBuyBtn()
    {
    }

    public void MoveBack()
    {
    }

    public void MoveForward()
    {
    }
}
