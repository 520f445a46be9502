using UnityEngine;

public class NewTitleBarInfoWidget : AbstractWidget
{
    public ImageButtonWidget btnBack;
    public ImageButtonWidget btnDoubleLine;
    public ImageButtonWidget btnS;
    public ImageButtonWidget btnA;
    public ImageButtonWidget btnB;
    public ImageButtonWidget btnC;
    public LabelButtonWidget btnCoin;
    public LabelButtonWidget btnN2O;
    public DrawerAnimationWidget panelN2OShop;
    public DrawerAnimationWidget panelCoinShop;

    public UIEventListener.VoidDelegate delBackToLastView;

    public void SetNeededController(AbstractController controller, CommonController commonController)
    {
    }

    public void SetStateSingleLine(string title, string state)
    {
    }

    public void SetStateDoubleLine(string title, string state)
    {
    }

    public void SetChangeClass(UIEventListener.VoidDelegate delC, UIEventListener.VoidDelegate delB,
        UIEventListener.VoidDelegate delA, UIEventListener.VoidDelegate delS)
    {
        btnC.SetDelegate(delC);
        btnB.SetDelegate(delB);
        btnA.SetDelegate(delA);
        btnS.SetDelegate(delS);
    }

    public void UpdateData(GameObject obj = null)
    {
        btnCoin.label.text = GameSettings.CountCoin.ToString();
        btnN2O.label.text = GameSettings.CountN2O.ToString();
    }

    public void HideAllPanels()
    {
        panelN2OShop.Out();
        panelCoinShop.Out();
    }

    /// <summary>
    /// Refreshes the title bar of the open screen, if there is one.
    /// </summary>
    public static void UpdateDataAfterGetReward()
    {
        NewTitleBarInfoWidget titleBar = GameObject.FindObjectOfType<NewTitleBarInfoWidget>();
        if (titleBar != null)
        {
            titleBar.UpdateData();
        }
    }
}
