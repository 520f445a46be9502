using UnityEngine;

/// <summary>
/// The title bar of the common scene's screens: back, the coin and nitro counts whose buttons slide
/// their shop panels in and out, the class tabs and a single or double line title.
/// </summary>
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
    public UILabel labelSingleLine;
    public UILabel labelTitle;
    public UILabel labelState;

    public UIEventListener.VoidDelegate delBackToLastView;

    public void SetNeededController(AbstractController controller, CommonController commonController)
    {
        btnCoin.SetDelegate(delegate { SwitchPanel(panelCoinShop, panelN2OShop); });
        btnN2O.SetDelegate(delegate { SwitchPanel(panelN2OShop, panelCoinShop); });
        UpdateData();
    }

    private void SwitchPanel(DrawerAnimationWidget panel, DrawerAnimationWidget other)
    {
        other.Out();
        if (panel.GetComponent<UIAnchor>().pixelOffset == panel.positionOffSetIn) panel.Out();
        else panel.In();
    }

    /// <summary>
    /// A screen without a car: the title on one line and no class tabs.
    /// </summary>
    public void SetStateSingleLine(string title, string state)
    {
        labelSingleLine.text = title;
        btnDoubleLine.gameObject.SetActive(false);
        btnS.gameObject.SetActive(false);
        btnA.gameObject.SetActive(false);
        btnB.gameObject.SetActive(false);
        btnC.gameObject.SetActive(false);
    }

    /// <summary>
    /// The level's title over its limit; the garage makes the line a button.
    /// </summary>
    public void SetStateDoubleLine(string title, string state)
    {
        labelSingleLine.text = string.Empty;
        labelTitle.text = title;
        labelState.text = state;
        btnDoubleLine.gameObject.SetActive(true);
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
