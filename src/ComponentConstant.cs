using UnityEngine;

/// <summary>
/// Opens and closes the shared dialogs: the common one, the buy one, the rank (archive) one and the
/// gift one. A dialog goes under the given parent, else under the UI root (tag "PanelRoot").
/// </summary>
public class ComponentConstant
{
    static DialogCommonController dialog;
    static DialogCommonController dialogArchive;

    static GameObject Open(string path, GameObject parent)
    {
        GameObject go = (GameObject)Object.Instantiate(Resources.Load(path));
        go.transform.parent = (parent != null ? parent : GameObject.FindGameObjectWithTag("PanelRoot")).transform;
        return go;
    }

    static DialogCommonController Open(string path, GameObject parent, string title, string info,
        UIEventListener.VoidDelegate delConfirm, UIEventListener.VoidDelegate delCancel)
    {
        DialogCommonController controller = Open(path, parent).GetComponent<DialogCommonController>();
        controller.Init(title, info, delConfirm, delCancel);
        return controller;
    }

    public static void CreateDialog(GameObject parent, AbstractController controller, string title, string info,
        UIEventListener.VoidDelegate delConfirm, UIEventListener.VoidDelegate delCancel)
    {
        dialog = Open("Prefab/Component/DialogCommon", parent, title, info, delConfirm, delCancel);
    }

    public static void CreateDialog(CommonController commonController, GameObject parent, AbstractController controller,
        string title, string info, UIEventListener.VoidDelegate delConfirm, UIEventListener.VoidDelegate delCancel)
    {
        CreateDialog(parent, controller, title, info, delConfirm, delCancel);
    }

    // Offers the suggested pack for an item whose price (currency, in coins) the wallet lacks. Its
    // answers lead to other dialogs, so it closes on confirm too.
    public static void CreateBuyDialog(CommonController commonController, GameObject parent, AbstractController controller,
        string info, int currency, ShopInfo suggest, UIEventListener.VoidDelegate delConfirm,
        UIEventListener.VoidDelegate delCancel, ConstantData.DIALOG_NOTICE_LEVEL level)
    {
        dialog = Open("Prefab/Component/DialogBuy", parent, info,
            string.Format(i18n.GetString(StringDefine.DIALOG_BUY), currency, BuyInfoModel.GetItemName(suggest.BuyInfo)),
            button => { RemoveDialog(); delConfirm(button); }, delCancel);
    }

    public static void RemoveDialog()
    {
        if (dialog != null) dialog._close();
    }

    // Shows the player's rank and skill points; both buttons call delClose.
    public static void CreateArchiveDialog(GameObject parent, AbstractController controller, UIEventListener.VoidDelegate delClose)
    {
        ArchiveInfo archive = ArchiveInfoManager.GetCurrentArchivement();
        dialogArchive = Open("Prefab/Component/DialogArchive", parent, archive.ArchiveName,
            i18n.GetString(StringDefine.POINT_SKILL) + " " + ArchiveInfoManager.SkillPoint, delClose, delClose);
        dialogArchive.imgIcon.spriteName = archive.IconLarge;
    }

    public static void RemoveDialogArchive()
    {
        if (dialogArchive != null) dialogArchive._close();
    }

    public static GiftDialogController CreateGiftDialog(int shopId, GameObject parent, AbstractController controller,
        UIEventListener.VoidDelegate delClose)
    {
        GiftDialogController gift = Open("Prefab/Component/DialogGift", parent).GetComponent<GiftDialogController>();
        gift.Init(ShopInfoData.datas[shopId], delClose);
        return gift;
    }
}
