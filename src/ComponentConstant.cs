using UnityEngine;

/// <summary>
/// Opens and closes the shared dialogs: the common one, the buy one, the rank (archive) one and the
/// gift one. The dialogs themselves are not written yet, so these open nothing.
/// </summary>
public class ComponentConstant
{
    public static void CreateDialog(GameObject parent, AbstractController controller, string title, string info,
        UIEventListener.VoidDelegate delConfirm, UIEventListener.VoidDelegate delCancel)
    {
    }

    public static void CreateDialog(CommonController commonController, GameObject parent, AbstractController controller,
        string title, string info, UIEventListener.VoidDelegate delConfirm, UIEventListener.VoidDelegate delCancel)
    {
    }

    public static void CreateBuyDialog(CommonController commonController, GameObject parent, AbstractController controller,
        string info, int currency, ShopInfo suggest, UIEventListener.VoidDelegate delConfirm,
        UIEventListener.VoidDelegate delCancel, ConstantData.DIALOG_NOTICE_LEVEL level)
    {
    }

    public static void RemoveDialog()
    {
    }

    public static void CreateArchiveDialog(GameObject parent, AbstractController controller, UIEventListener.VoidDelegate delClose)
    {
    }

    public static void RemoveDialogArchive()
    {
    }

    public static GiftDialogController CreateGiftDialog(int shopId, GameObject parent, AbstractController controller,
        UIEventListener.VoidDelegate delClose)
    {
        return null;
    }
}
