using UnityEngine;

/// <summary>
/// Controller of the help screen; its back button closes it and calls the handler given to Create.
/// </summary>
public class HelpController : AbstractController
{
    public ImageButtonWidget btnBack;

    private UIEventListener.VoidDelegate delBack;

    public static AbstractController Create(UIEventListener.VoidDelegate delBack)
    {
        return Open("Prefab/View/ViewHelp", delBack);
    }

    protected static AbstractController Open(string path, UIEventListener.VoidDelegate delBack)
    {
        HelpController controller = ((GameObject)Instantiate(Resources.Load(path))).GetComponent<HelpController>();
        controller.delBack = delBack;
        controller.btnBack.SetDelegate(controller.Back);
        return controller;
    }

    public override void Back(GameObject button)
    {
        Remove();
        delBack(button);
    }
}
