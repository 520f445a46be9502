using UnityEngine;

/// <summary>
/// Controller of the common dialog (a title, a text, an icon, confirm and cancel). Cancel closes it;
/// confirm only answers, and who asked closes it when done (ComponentConstant.RemoveDialog).
/// </summary>
public class DialogCommonController : AbstractController
{
    public UILabel labelTitle;
    public UILabel labelInfo;
    public UISprite imgIcon;
    public LabelButtonWidget btnConfirm;
    public LabelButtonWidget btnCancel;

    private UIEventListener.VoidDelegate delCancel;

    public void Init(string title, string info, UIEventListener.VoidDelegate confirm, UIEventListener.VoidDelegate cancel)
    {
        labelTitle.text = title;
        labelInfo.text = info;
        delCancel = cancel;
        btnConfirm.SetDelegate(confirm);
        btnConfirm.SetLabel(3);
        btnCancel.SetDelegate(Back);
        btnCancel.SetLabel(StringDefine.BUTTON_CANCEL);
        PushView(this);
    }

    public override void Back(GameObject button)
    {
        _close();
        if (delCancel != null) delCancel(button);
    }

    // Closes the dialog without answering it.
    public void _close()
    {
        Remove();
    }
}
