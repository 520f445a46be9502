/*
 * Shows the daily sign-in dialog and pays out today's award. ShowSignIn loads the dialog prefab
 * under the parent, works out today's tile from the login day count, creates one tile per
 * DailyInfoData row and sends clicks on them to SignIn. SignIn scales coin and nitro awards by the
 * wealth level's multiplier, stamps the date and advances the day count. Back removes the dialog
 * and then runs the close callback.
 */
using UnityEngine;

/// <summary>
/// Controller of the daily sign-in dialog: one tile a day of DailyInfoData; today's tile is claimed
/// once, which moves the player to the next day.
/// </summary>
public class SignInController : AbstractController
{
    public GameObject panelItems;
    public ImageButtonWidget btnClose;

    private UIEventListener.VoidDelegate delClose;
    private int today;

    public static void ShowSignIn(AbstractController parent, UIEventListener.VoidDelegate delClose)
    {
        GameObject go = (GameObject)Instantiate(Resources.Load("Prefab/Component/DialogSignIn"));
        go.transform.parent = parent.transform;
        SignInController controller = go.GetComponent<SignInController>();
        controller.delClose = delClose;
        // The count starts at 1 and wraps around the rows: with 7 rows, day 1 gives tile 0 and day
        // 9 gives tile 1.
        controller.today = (GameSettings.LoginDayCount - 1) % DailyInfoData.datas.Length;
        for (int i = 0; i < DailyInfoData.datas.Length; i++)
        {
            ItemSignInWidget item = ItemSignInWidget.Create(controller.panelItems, i, controller.SignIn, controller.today, false);
            // Create may return null; only the tiles it returns get the highlight and the click
            // handler.
            if (item != null)
            {
                item.imgSelected.SetActive(true);
                UIEventListener.Get(item.gameObject).onClick = controller.SignIn;
            }
        }
        controller.btnClose.SetDelegate(controller.Back);
        controller.PushView(controller);
    }

    void SignIn(GameObject tile)
    {
        // Pays the row for today, whichever tile was clicked.
        DailyInfo info = DailyInfoData.datas[today];
        float multiples = WealthLevelData.datas[WealthManager.GetWealthLevel()].multiples;
        switch (info.AwardType.Id)
        {
            case TypeInfoData.T_COIN:
                // The product is truncated, so 75 coins at a multiple of 1.5 gives 112. Car awards
                // only unlock the car and are not scaled.
                GameSettings.AddCountCoin((int)(info.AwardCountOrId * multiples));
                break;
            case TypeInfoData.T_N2O:
                GameSettings.AddCountN2O((int)(info.AwardCountOrId * multiples));
                break;
            case TypeInfoData.T_CAR:
                CarInfoManager.GetCarInfoById(info.AwardCountOrId).IsLocked = false;
                break;
        }
        GameSettings.SignInDataTime = System.DateTime.Now.ToString("yyyy-MM-dd");
        GameSettings.LoginDayCount++;
        tile.GetComponent<ItemSignInWidget>().SetStateGetted();
    }

    public override void Back(GameObject button)
    {
        Remove();
        delClose(button);
    }
}
