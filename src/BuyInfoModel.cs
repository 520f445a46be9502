/*
 * Runs one purchase at a time through static state shared by every method. Buy stores the request
 * and its callbacks; an outer call also snapshots them as the original, which later retries return
 * to. Currency type 0 goes either straight to PaymentTool via buyGoods or through BuyConfirm to
 * Payment.Pay, whose result comes back through PayConfirmResult. Coin items are paid in
 * BuyConfirm, and BuyConfirmResult handles the outcome. On a coin shortage, a suggested coin pack
 * is bought as an inner Buy; BuyLackCurrencySuccess then retries the original item or asks for
 * another pack. initgood must run before Getname can return any product name.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class BuyInfoModel
{
	/// <summary>
	/// Suggested coin pack; SetShopinfo sets it and the shortage paths overwrite it, and
	/// BuyLackCurrencyConfirm buys its BuyInfo.
	/// </summary>
	private static ShopInfo shopInfo;
	private static BuyInfo buyInfo;
	private static AbstractController parentController;
	private static Constant.VoidStringDelegate delAfterSuccess;
	private static UIEventListener.VoidDelegate delAfterFail;
	/// <summary>
	/// Counts retries made by BuyItemEnough; each outer Buy resets it to zero.
	/// </summary>
	private static int enoughTime = 0;
	/// <summary>
	/// Set once a coin top-up still leaves too few coins, so the next shortage buys another pack at
	/// once instead of showing the first shortage dialog.
	/// </summary>
	private static bool lackAgain = false;
	/// <summary>
	/// Snapshot of the outer request and its callbacks; inner buys overwrite buyInfo and the
	/// current callbacks, so retries and final cancels use these.
	/// </summary>
	private static BuyInfo buyInfoOriginal;
	private static Constant.VoidStringDelegate delAfterSuccessOriginal;
	private static UIEventListener.VoidDelegate delAfterFailOriginal;
	public static Dictionary<int, string> goods = new Dictionary<int, string>();
	

	private static goodinfo[] good = new goodinfo[]{new goodinfo(0 , "cdl0001"),
		new goodinfo (1 , "cdl0002"),
		new goodinfo (2 , "cdl0003"),
		new goodinfo (3 , "cdl0004"),
		new goodinfo (4 , "cdl0005"),
		new goodinfo (5 , "cdl0006"),
		new goodinfo (8 , "cdl0007"),
		new goodinfo (10 , "cdl0008"),
		new goodinfo (13 , "cdl0009"),
		new goodinfo (16 , "cdl0010"),
		new goodinfo (17 , "cdl0011"),
		new goodinfo (18 , "cdl0012"),
		new goodinfo (20 , "cdl0013"),
		new goodinfo (21 , "cdl0014"),
		new goodinfo (52 , "cdl0015"),
		new goodinfo (74 , "cdl0016"),
		new goodinfo (73 , "cdl0017")};
	
	
	/// <summary>
	/// Clears before adding, so calling it again does not throw on duplicate keys; the table's ids
	/// are all distinct.
	/// </summary>
	public static void initgood()
	{
		goods.Clear();
		for(int i=0;i<good.Length; i++)
		{
			goods.Add(good[i].id, good[i].name);
		}
	}
	

	public static void SetShopinfo(ShopInfo info){
		shopInfo = info;
	}

	public static void Buy(BuyInfo info, AbstractController parent, Constant.VoidStringDelegate delAfterSuccessNew, UIEventListener.VoidDelegate delAfterFailNew, bool isInnerBuy = false)
	{
		// For a currency type 0 outer buy, any payment in progress must be cancelled first; if
		// CancelPay returns false, the new buy is refused and the fail callback gets null.
		if (info.TypeCurrency == 0 && !isInnerBuy && Payment.CurrentPayWay != 524288 && !Payment.CancelPay()) {
			Debug.Log ("Has payment in processing....");
			if(delAfterFailNew != null)
			{
				delAfterFailNew(null);
			}
			return;
		}
		// In this case the fail callback runs and then the plugin is asked to pay for the new id,
		// without storing the request or its callbacks.
		if (Payment.IsPaying() && Payment.CurrentPayWay == 524288) {
			Debug.Log ("Has payment in processing....");
			if(delAfterFailNew != null)
			{
				delAfterFailNew(null);
			}
			Payment.PayPlugin.Pay(info.Id);
			return;
		}
		buyInfo = info;
		parentController = parent;
		delAfterFail = delAfterFailNew;
		delAfterSuccess = delAfterSuccessNew;
	
		// Inner buys (coin top-ups and retries) keep the snapshot, so the chain can still return
		// to the first item and its callbacks.
		if(!isInnerBuy)
		{
			enoughTime = 0;
			lackAgain = false;
			buyInfoOriginal = buyInfo;
			delAfterSuccessOriginal = delAfterSuccess;
			delAfterFailOriginal = delAfterFail;
		}

		if(info != null)
		{
			// Type 0 without a confirm dialog goes to the store purchase; everything else goes to
			// BuyConfirm, which shows no dialog itself but pays with coins or calls Payment.Pay.
			if (buyInfo.TypeCurrency == 0 && !Payment.NeedShowConfirmDialog())
			{
				buyGoods(buyInfo);
			}else {
				BuyConfirm(null);
			}
		}
		else
		{
			// A null request counts as nothing to buy, so it reports success with null.
			if(delAfterSuccess != null){
				delAfterSuccess(null);
			}
		}
	}
	
	/// <summary>
	/// Calls delAfterSuccess without a check, so a success callback must already be set.
	/// </summary>
	public static void buysuccess(){
		delAfterSuccess (GetItem (buyInfo));
	}
	
	
	public static void buyGoods(BuyInfo _buyinfo)
	{
		buyInfo = _buyinfo;

		// An id missing from goods yields an empty name, and then nothing happens and no callback
		// fires.
		string name = Getname(_buyinfo.Id);
		if (name != string.Empty) {
			ToastWidget.ToastLoading();
			PaymentTool.PurchaseProduct(name, string.Empty, (Action<string>)(_name => {
				// Reads the static buyInfo when the purchase completes, not _buyinfo, so the item
				// granted is whatever request is current at that moment.
				delAfterSuccess (GetItem (buyInfo));
				ToastWidget.HideLoading();
			}), (Action)(() => {
				ToastWidget.HideLoading();
				BuyCancel(null);
			}));

		}
	}
	
	

	/// <summary>
	/// Maps store product names to unlocks, either one car by id or every paint entry; an unknown
	/// name only hides the loading toast.
	/// </summary>
	public static void restore(string _name) {
		ToastWidget.HideLoading();
		switch (_name) {
		case "com.speeddrifting.cityracing.cash7":
			CarInfoManager.GetCarInfoById(2).IsLocked = false;
			break;
		case "com.speeddrifting.cityracing.cash8":
			CarInfoManager.GetCarInfoById(4).IsLocked = false;
			break;
		case "com.speeddrifting.cityracing.cash9":
			CarInfoManager.GetCarInfoById(7).IsLocked = false;
			break;
		case "com.speeddrifting.cityracing.cash10":
			CarInfoManager.GetCarInfoById(10).IsLocked = false;
			break;
		case "com.speeddrifting.cityracing.cash11":
			CarInfoManager.GetCarInfoById(11).IsLocked = false;
			break;
		case "com.speeddrifting.cityracing.cash12":
			CarInfoManager.GetCarInfoById(12).IsLocked = false;
			break;
		case "com.speeddrifting.cityracing.cash13":
			CarInfoManager.GetCarInfoById(14).IsLocked = false;
			break;
		case "com.speeddrifting.cityracing.cash14":
			CarInfoManager.GetCarInfoById(15).IsLocked = false;
			break;
		case "com.speeddrifting.cityracing.cash15":
			for (int i = 0; i < PaintInfoData.datas.Length; i++) {
				for (int j = 0; j < PaintInfoData.datas[i].Length; j++) {
					PaintInfoData.datas[i][j].UnlockPaintImmediately(null);
				}
			}
			break;
		}
	}

	/// <summary>
	/// Example: id 8 maps to "cdl0007", which becomes "psric0007"; id 6 is not in the table and
	/// returns an empty string.
	/// </summary>
	public static string Getname(int ID)
	{
		string name = string.Empty;
		if (goods.ContainsKey (ID)) {
			goods.TryGetValue(ID, out name);
		}
		if (name != string.Empty) {
			name = name.Replace("cdl", "psric");
		}
		return name;
	}
	
	protected static void BuyConfirm(GameObject button)
	{
		Debug.Log("Buy Confirm =====================");
		
		// SubCountCoin reports whether the coins could be taken; a failure sets -200000000, which
		// BuyConfirmResult handles as a shortage. Other currency types leave isOK false with
		// payCode 0 and reach the default branch.
		bool isOK = false;
		int payCode = 0;
		int currency = buyInfo.Currency;
		if (buyInfo.TypeCurrency == (int)ConstantData.TYPE_LOCAL_CURRENCY.COIN)
		{
			isOK = GameSettings.SubCountCoin(currency);
			
			if (!isOK)
			{
				payCode = -200000000;
			}
			else
			{
				UMengConstant.Buy(buyInfo.Name,1,currency);
			}
		}
		else if (buyInfo.TypeCurrency == 0)
		{
			Pay();
			return;
		}
		
		Debug.Log("isPaySuccess : " + isOK);
		BuyConfirmResult(isOK, payCode);
	}
	
	private static void ShowDialogLackCoinFirst(BuyInfo orgInfo, ShopInfo suggest)
	{
		GameObject obj = null;
		if(parentController != null)
		{
			// Dialogs attach to the first UIPanel under the parent controller; with no parent, obj
			// stays null.
			obj = parentController.gameObject.GetComponentInChildren<UIPanel>().gameObject;
		}
		ComponentConstant.CreateBuyDialog(SceneConstant.CommonController, obj, (AbstractController)parentController,
			GetItemName(orgInfo), 
			orgInfo.Currency, suggest,
			new UIEventListener.VoidDelegate(BuyLackCurrencyConfirm),
			new UIEventListener.VoidDelegate(BuyLackCurrencyCancel),
			ConstantData.DIALOG_NOTICE_LEVEL.DIALOG_LEVEL_UNINT5
		);
	}
	
	private static void ShowDialogLackCoinAgain(BuyInfo orgInfo)
	{
		GameObject obj = null;
		if(parentController != null)
		{
			obj = parentController.gameObject.GetComponentInChildren<UIPanel>().gameObject;
		}
		// The message uses the previous pack's amount before shopInfo is replaced with a pack
		// suited to the remaining shortfall, so these two steps must stay in this order.
		string info = orgInfo.Name + string.Format(i18n.GetString(521), shopInfo.GoodAmountOrId);

		int currencyAdd = orgInfo.Currency - GameSettings.CountCoin;
		shopInfo = ShopInfoManager.GetSuitedShopInfo(ShopInfoManager.ShopType.SHOP_COIN.ToString(),currencyAdd);
		ComponentConstant.CreateBuyDialog(SceneConstant.CommonController, obj, (AbstractController)parentController,
		                                  info,
		                                  orgInfo.Currency, shopInfo,
		                                  new UIEventListener.VoidDelegate(ContinueBuyItemConfirm),
		                                  new UIEventListener.VoidDelegate(ContinueBuyItemCancel),
		                                  ConstantData.DIALOG_NOTICE_LEVEL.DIALOG_LEVEL_UNINT5
		);
	}
	
	private static void ShowDialogLackCoinFailed(int payCode,BuyInfo orgInfo, ShopInfo suggest)
	{
		GameObject obj = null;
		if(parentController != null)
		{
			obj = parentController.gameObject.GetComponentInChildren<UIPanel>().gameObject;
		}
		// Confirm reruns BuyConfirm on the current buyInfo, and cancel fires the current fail
		// callback.
		string info = GetItemName(orgInfo) + string.Format(i18n.GetString(522), payCode);
		ComponentConstant.CreateBuyDialog(SceneConstant.CommonController, obj, (AbstractController)parentController,
		                                  info,
		                                  orgInfo.Currency, suggest,
		                                  new UIEventListener.VoidDelegate(BuyConfirm),
		                                  new UIEventListener.VoidDelegate(BuyCancel),
		                                  ConstantData.DIALOG_NOTICE_LEVEL.DIALOG_LEVEL_UNINT4
		                                  );
	}

	private static void ShowDialogRMBFailed(int payCode,BuyInfo orgInfo)
	{
		GameObject obj = null;
		if(parentController != null)
		{
			obj = parentController.gameObject.GetComponentInChildren<UIPanel>().gameObject;
		}
		string title = i18n.GetString(498);
		string info = string.Format(i18n.GetString(499),GetItemName(orgInfo), payCode);
		ComponentConstant.CreateDialog(SceneConstant.CommonController, obj, (AbstractController)parentController, 
		                               title, 
		                               info,
		                               new UIEventListener.VoidDelegate(BuyConfirm),
		                               new UIEventListener.VoidDelegate(BuyCancel)
		                               );
	}

	public static void BuyConfirmResult(bool isPaySuccess, int payCode)
	{
		if (isPaySuccess)
		{
			// The item is granted before the callback check, so it is granted even when no success
			// callback is set; the exchange event is sent only for coin items with a callback.
			string itemName =  GetItem(buyInfo);
			if( delAfterSuccess != null)
			{
				if (buyInfo.TypeCurrency == (int)ConstantData.TYPE_LOCAL_CURRENCY.COIN)
				{
					UMengConstant.OnEvent("Exchange", buyInfo.GID.ToString());
				}
				delAfterSuccess(itemName);
			}
		}else{

			switch (payCode)
			{
			case -200000000:
				// Example: the item costs 500 and 300 coins are held, so a pack for 200 is looked
				// up. After a failed top-up this pack is bought directly; otherwise the first
				// shortage dialog is shown.
				int currencyAdd = buyInfo.Currency - GameSettings.CountCoin;
				shopInfo = ShopInfoManager.GetSuitedShopInfo(ShopInfoManager.ShopType.SHOP_COIN.ToString(),currencyAdd);
				if (lackAgain)
				{
					BuyLackCurrencyConfirm(null);
				}
				else
				{
					ShowDialogLackCoinFirst(buyInfoOriginal, shopInfo);

				}
				break;
			// Treated as a cancel and passed to the current fail callback.
			case -100000000:
				BuyCancel(null);
				break;
			default:
				// The dialog is chosen by the original request's currency type, while its retry
				// button reruns BuyConfirm on the current buyInfo, which during a top-up is the
				// coin pack.
				if (buyInfoOriginal.TypeCurrency == 0)
				{
					ShowDialogRMBFailed(payCode, buyInfoOriginal);
				}
				else
				{
					ShowDialogLackCoinFailed(payCode,buyInfoOriginal, shopInfo);
				}
				break;
			}
		}
	}

	public static void PayConfirmResult(bool isPaySuccess, int payCode)
	{
		
		// A failed first payment, under these settings, offers a switch of pay way. FirstPay
		// becomes -1 in both branches, so the offer is made at most once.
		if(GameSettings.FirstPay == 1 && Payment.NeedChangePayWay() &&
			Payment.current3rdPayID != (int)BillingController.SIM_TYPE.WOJINGDONG && !isPaySuccess && GameSettings.PayWay == 1)
		{
			GameSettings.FirstPay = -1;
			CommonController cc = SceneConstant.CommonController;
			string title = i18n.GetString(269);
			string info = i18n.GetString(270);
			GameObject obj = null;
			if(parentController != null)
			{
				obj = parentController.gameObject.GetComponentInChildren<UIPanel>().gameObject;
			}
			
			ComponentConstant.CreateDialog(cc, obj, (AbstractController)parentController, 
			                               title, 
			                               info,
			                               new UIEventListener.VoidDelegate(ChangePayWay),
			                               new UIEventListener.VoidDelegate(BuyCancel)
			                               );

		}
		else
		{
			GameSettings.FirstPay = -1;
			BuyConfirmResult(isPaySuccess, payCode);
		}
	}
	
	/// <summary>
	/// Setting PayWay to 0 stops the switch offer from appearing again; the retry pays for the
	/// current buyInfo.
	/// </summary>
	protected static void ChangePayWay(GameObject obj)
	{
		Payment.SetActivePlugin(ShopInfoManager.savedPayWay);
		GameSettings.PayWay = 0;
		Pay();
	}
	
	protected static void BuyCancel(GameObject button)
	{
		if (delAfterFail != null)
		{
			delAfterFail(null);
		}
	}

	
	/// <summary>
	/// Makes sure a tagged ObjPay object exists, created from the Resources prefab, before
	/// Payment.Pay starts.
	/// </summary>
	private static void Pay()
	{
		if (GameObject.FindGameObjectWithTag( "ObjPay") == null)
		{
			GameObject m = (GameObject)GameObject.Instantiate(Resources.Load("Prefab/Component/ObjPay"));
			m.name = "ObjPay";
		}
		Payment.Pay(buyInfo.Id, PayConfirmResult);
	}

	protected static void BuyLackCurrencyConfirm(GameObject button)
	{
		Debug.Log("Change backup");
		// The suggested pack is bought as an inner buy, so the snapshot survives; a failure goes
		// to the fail callback current at this point.
		Buy(shopInfo.BuyInfo, parentController, BuyLackCurrencySuccess, delAfterFail, true);
	}

	protected static void BuyLackCurrencySuccess(string msg)
	{
		// Refreshes the title bar first, so the new coin count is shown before the comparison.
		NewTitleBarInfoWidget.UpdateDataAfterGetReward();
		
		// Example: the item costs 500; with 600 coins after the top-up the original is bought
		// again, and with 450 the user is either toasted and cancelled or offered another pack.
		if (GameSettings.CountCoin >= buyInfoOriginal.Currency)
		{
			Debug.Log("BuyLackCurrencySuccess : isEnough");
			lackAgain = false;
			BuyItemEnough(null);
		}
		else
		{
			//if channel id == 1030 this tiem, do not buy , just toast how many ybb we got
			if (Payment.GetWMChannelID().Equals("1030"))
			{
				BuyCancel(null);
				ToastWidget.Toast(string.Format(i18n.GetString(453), shopInfo.BuyInfo.ItemCount));
			}
			else
			{
				lackAgain = true;
				ShowDialogLackCoinAgain(buyInfoOriginal);
			}
			
		}
	}
	protected static void BuyLackCurrencyCancel(GameObject button)
	{
		BuyCancel(button);
	}

	
	/// <summary>
	/// Rebuys the original as an inner buy, so its snapshot and callbacks are not reset.
	/// </summary>
	protected static void BuyItemEnough(GameObject button)
	{
		Debug.Log("Buy item enough");
		enoughTime++;
		Buy(buyInfoOriginal, parentController, delAfterSuccessOriginal, delAfterFailOriginal, true);
	}
	
	protected static void ContinueBuyItemConfirm(GameObject button)
	{
		Debug.Log("ContinueBuyItemConfirm lack again");
		Buy(buyInfoOriginal, parentController, delAfterSuccessOriginal, delAfterFailOriginal, true);
	}
	
	/// <summary>
	/// Uses the original fail callback rather than the current one, which may belong to a coin-pack
	/// buy.
	/// </summary>
	protected static void ContinueBuyItemCancel(GameObject button)
	{
		if (delAfterFailOriginal != null)
		{
			delAfterFailOriginal(null);
		}
	}

	/// <summary>
	/// For display only and grants nothing: types 1 and 3 are formatted with their count, and
	/// others use Name.
	/// </summary>
	public static string GetItemName(BuyInfo info)
	{
		Debug.Log ("Get item");
		string output = string.Empty;
		switch (info.TypeItem)
		{
		case 1:
			return string.Format(i18n.GetString(450), info.ItemCount);
		case 3:
			return string.Format(i18n.GetString(454), info.ItemCount);
		default:
			return info.Name;
		}
	}

	/// <summary>
	/// Grants the item as a side effect, so each call adds coins (type 1) or N2O (type 3) again;
	/// other types grant nothing here and return Desc.
	/// </summary>
	public static string GetItem(BuyInfo info)
	{
		Debug.Log ("Get item");
		string output = string.Empty;
		switch (info.TypeItem)
		{
		case 1:
			GameSettings.AddCountCoin(info.ItemCount);
			return string.Format(i18n.GetString(453), info.ItemCount);
		case 3:
			GameSettings.AddCountN2O(info.ItemCount);
			return string.Format(i18n.GetString(457), info.ItemCount);
		default:
			return info.Desc;
		}
	}
	/// <summary>
	/// During a coin top-up this returns the coin pack, not the original item.
	/// </summary>
	public static BuyInfo getCurrentPayInfo()
	{
		return buyInfo;
	}
}
