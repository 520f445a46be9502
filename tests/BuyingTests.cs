/*
 * Tests of buying cars, upgrades, paints, coins and nitro, of restoring purchases and of choosing
 * the pay way, driving the game as a player would. They advance simulated seconds with Engine.Run,
 * click or message objects found by path, then check settings, car data, labels and log lines.
 * FromMenu runs the test's setup after 5.1 seconds, so the values it sets are in place before a
 * menu button opens its view. Most tests end by asserting Engine.LastException is null, so an
 * exception the engine recorded fails them even when the visible state looks right.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using static TestGame;

public class BuyingTests
{
	/// <summary>
	/// Car ends in a slash so child names can be appended; Dialog is the buy dialog instantiated
	/// inside the car view.
	/// </summary>
	const string View = "ViewCar(Clone)";
	const string Car = View + "/";
	const string Dialog = Car + "DialogBuy(Clone)/";

	// The host's start, past the logo to the menu, then one of its buttons.
	static void FromMenu(string button, Action setup)
	{
		TestGame.Start();
		GameSettings.SignInDataTime = DateTime.Now.ToString("yyyy-MM-dd");
		// Selects the third-party plugin before the menu loads; the pay-way test shows this id
		// goes with PayWay 1 and no PayPlugin.
		Payment.SetActivePlugin(Payment.current3rdPayID);
		Engine.Run(5.1f);
		setup();
		Click("UIRoot/Main/" + button);
		Engine.Run(0.5f);
	}

	static void Garage(int car, int coins, Action setup = null)
	{
		FromMenu("btnGarage", () =>
		{
			CarInfoManager.ChangeCarById(car);
			GameSettings.CountCoin = coins;
			setup?.Invoke();
		});
	}

	static void Send(string path, string method)
	{
		Engine.Find(path).SendMessage(method);
		// Gives the handler's delayed effects 0.6 simulated seconds before the caller checks
		// state.
		Engine.Run(0.6f);
	}

	static CarInfo Info(int id) { return CarInfoManager.GetCarInfoById(id); }

	/// <summary>
	/// Counts charge requests among the lines TakeLog returns; the real-money test expects exactly
	/// one per retry click.
	/// </summary>
	static int Charges() { return Engine.TakeLog().Count(l => l.StartsWith("SwiftSDK doCharge")); }

	[Fact]
	public void CarForCoinsUnlocksForItsPriceAndTooFewCoinsOfferACoinPack()
	{
		Garage(3, 10000);

		// At 10000 coins car 3 is out of reach: the dialog mentions 35000, and cancelling changes
		// neither the lock nor the coins.
		Click(Car + "imgLock/btnUnlockCarCoin");
		Assert.Contains("35000", Text(Dialog + "labelInfo"));
		Click(Dialog + "btnCancel");
		Assert.True(Info(3).IsLocked);
		Assert.Equal(10000, GameSettings.CountCoin);

		// From 40000 coins the unlock leaves 10000, so 30000 is taken, and the unlock is stored as
		// 1 under Car_Locked3.
		GameSettings.CountCoin = 40000;
		Click(Car + "imgLock/btnUnlockCarCoin");
		Assert.False(Info(3).IsLocked);
		Assert.Equal(1, PlayerPrefs.GetInt("Car_Locked3"));
		Assert.Equal(10000, GameSettings.CountCoin);
		Assert.Equal("10000", Text(Car + "titleBar/btnCoin/label"));
		Assert.False(Active(Car + "imgLock"));
		Assert.Null(Engine.LastException);
	}

	[Fact]
	public void RealMoneyCarFailsUnpaidThroughTheStoreAndThroughTheCarrierPlugin()
	{
		Garage(2, 10000);
		Engine.TakeLog();

		// The first pass charges through the store; the second switches to PayWay 0 and the saved
		// pay way, whose logged charge code lacks the store's prefix.
		foreach (bool carrier in new[] { false, true })
		{
			if (carrier)
			{
				GameSettings.PayWay = 0;
				Payment.SetActivePlugin(ShopInfoManager.savedPayWay);
			}
			Click(Car + "imgLock/btnUnlockCarRMB");
			Assert.Contains(carrier ? "SwiftSDK doCharge 0007" : "SwiftSDK doCharge psric0007", Engine.TakeLog());
			// After 0.2 seconds an unanswered charge has failed: the car stays locked, coins are
			// unchanged, no toast object exists and nothing is pending.
			Engine.Run(0.2f);
			Assert.True(Info(2).IsLocked);
			Assert.Equal(10000, GameSettings.CountCoin);
			Assert.Null(ToastWidget.gos);
			Assert.False(Payment.IsPaying());
			// The fail path frees the car for the next try.
			Click(Car + "imgLock/btnUnlockCarRMB");
			Assert.Equal(1, Charges());
			Engine.Run(0.2f);
		}
		Assert.NotNull(GameObject.FindGameObjectWithTag("ObjPay"));
		Assert.Null(Engine.LastException);
		// Restores the plugin FromMenu selects, since the loop left the other one active.
		Payment.SetActivePlugin(Payment.current3rdPayID);
	}

	[Fact]
	public void SuggestedCoinPackFailsUnpaid()
	{
		Garage(3, 10000);
		Click(Car + "imgLock/btnUnlockCarCoin");
		Engine.TakeLog();
		// Confirming charges the offered coin pack rather than the car; unanswered, it buys
		// nothing.
		Click(Dialog + "btnConfirm");
		Assert.Contains("SwiftSDK doCharge psric0004", Engine.TakeLog());
		Engine.Run(0.2f);
		Assert.Equal(10000, GameSettings.CountCoin);
		Assert.True(Info(3).IsLocked);
		Assert.Null(Engine.LastException);
	}

	[Fact]
	public void UpgradeFreeOnceByVideoThenForCoinsUpToTheMax()
	{
		CarInfo car = Info(13);
		// Car 13 is unlocked with its free-upgrade flag reset and no coins, so only the free
		// upgrade can succeed.
		Garage(13, 0, () => { car.IsLocked = false; car.IsfreeUpgrade = 0; });
		int level = car.CurrentMaxSpeedLevel;

		Click(Car + "btnUpgrade");
		Assert.True(Active(Car + "FreeUpgradepanel"));
		bool failed = false;
		// Passes the next level's buy info and the car's UpgradeImmediately, with a callback that
		// records failure. The yes button then raises both levels by one and sets IsfreeUpgrade to
		// 1.
		CarView.SetUpgrade(car.UpgradeInfos[level + 1].UpgradeBuyInfo, car.UpgradeImmediately, o => failed = true);
		Send(View, "OnclickyesBtn");
		Assert.False(Active(Car + "FreeUpgradepanel"));
		Assert.False(failed);
		Assert.Equal(level + 1, car.CurrentMaxSpeedLevel);
		Assert.Equal(level + 1, car.CurrentAcceleLevel);
		Assert.Equal(1, car.IsfreeUpgrade);

		// Used once: short of coins now, the buy dialog opens instead.
		Click(Car + "btnUpgrade");
		Assert.False(Active(Car + "FreeUpgradepanel"));
		Click(Dialog + "btnCancel");
		Assert.Equal(level + 1, car.CurrentMaxSpeedLevel);

		GameSettings.CountCoin = 100000;
		while (!Active(Car + "textMax"))
		{
			// Each click must take exactly UpgradeCarCurrency, read before the click, and show the
			// new total; the loop ends when textMax appears, at level 5.
			int coins = GameSettings.CountCoin - car.UpgradeCarCurrency;
			Click(Car + "btnUpgrade");
			Assert.Equal(coins, GameSettings.CountCoin);
			Assert.Equal(coins.ToString(), Text(Car + "titleBar/btnCoin/label"));
		}
		Assert.Equal(5, car.CurrentMaxSpeedLevel);
		Assert.Equal(5, car.CurrentAcceleLevel);
		Assert.False(Active(Car + "btnUpgrade/label"));
		Assert.Null(Engine.LastException);
	}

	[Fact]
	public void TrialPaintByVideoAndAllPaintsOnceTheStoreSaysPaid()
	{
		CarInfo car = Info(12);
		Garage(12, 10000, () => car.IsLocked = false);
		Click(Car + "btnFunction");
		// Choosing ItemPaint2 and the paint button makes paint 2 the trial paint.
		Click(Car + "panChangePaint/containerItemPaint/ItemPaint2");
		Send(View, "BtnForPaintOnclick");
		Assert.Equal(2, car.CurrentTrialPaint);

		Click(Car + "btnUnlockAllPaint");
		// The click alone leaves paints locked. The store's answer, a 1_ prefix plus the product
		// code, unlocks them all without spending coins.
		Engine.Run(0.2f);
		Assert.False(PaintInfoManager.IsAllPaintUnlocked());
		Assert.True(Active(Car + "btnUnlockAllPaint"));
		AdPayCallback.Instance.handleResult("1_psric0015");
		Assert.True(PaintInfoManager.IsAllPaintUnlocked());
		Assert.False(Active(Car + "btnUnlockAllPaint"));
		Assert.Equal(10000, GameSettings.CountCoin);
		Assert.Null(Engine.LastException);
	}

	[Fact]
	public void RecommendedCarUnlocksAfterItsVideosAndClosingGoesBack()
	{
		// The first garage after a race's end offers the lowest locked recommended car.
		TestGame.Start();
		Info(0).IsLocked = false;
		RaceManager race = RaceTests.Race(7); // against the clock: running out of time ends it
		race.racer.totalTime = 70f;
		Engine.Run(3.5f);
		Click("ViewLevel(Clone)/titleBar/btnBack");
		Engine.Run(0.2f);
		Click("UIRoot/Main/btnGarage");
		Engine.Run(0.5f);
		Assert.Equal("0/5", Text(Car + "poppush/count"));
		// Four calls count up to 4/5 with car 1 still locked; the fifth unlocks it and hides the
		// popup.
		for (int i = 1; i < 5; i++) Send(View, "WatchVideoAddtimes");
		Assert.Equal("4/5", Text(Car + "poppush/count"));
		Assert.True(Info(1).IsLocked);
		Send(View, "WatchVideoAddtimes");
		Assert.False(Info(1).IsLocked);
		Assert.False(Active(Car + "poppush"));

		// Closing goes back to car 0, the car unlocked at the start.
		Send(View, "closeRecommend");
		Assert.Equal(0, CarInfoManager.CurrentCarId());
		Assert.Equal("Camaro", Text(Car + "labelCarName"));
		Assert.Null(Engine.LastException);
	}

	[Fact]
	public void FreeCoinsAndNitrosByVideoOnEachScreen()
	{
		// On each screen 1000 coins plus the reward make 4000, and 1 nitro plus its reward makes
		// 3, in both the model and the title bar.
		foreach (var (button, view) in new[] { ("btnGarage", "ViewCar(Clone)"), ("btnOffline", "ViewLevel(Clone)"), ("btnExam", "ViewExam(Clone)") })
		{
			FromMenu(button, () => { GameSettings.CountCoin = 1000; GameSettings.CountN2O = 1; });
			Send(view, "OnclickBtnFreeCoin_2");
			Send(view, "OnclickBtnFreeN20");
			Assert.Equal(4000, GameSettings.CountCoin);
			Assert.Equal("4000", Text(view + "/titleBar/btnCoin/label"));
			Assert.Equal(3, GameSettings.CountN2O);
			Assert.Equal("3", Text(view + "/titleBar/btnN2O/label"));
		}

		Garage(0, 1000);
		Send(View, "OnclickBtnFreeCoin");
		Assert.Equal("+3000", Text(Car + "rewardpopup/count"));
		Assert.Equal("4000", Text(Car + "titleBar/btnCoin/label"));
		Assert.Null(Engine.LastException);
	}

	[Fact]
	public void RestoreGetsNothingFromTheStoreAndUnlocksTheNamedCarOnItsAnswer()
	{
		FromMenu("btnSetting", () => { });
		// Restore is logged but, without a store answer, shows no toast and leaves car 2 locked
		// until the answer below arrives.
		Send("NewViewSetting(Clone)", "OnClickRestore");
		Assert.Contains("SwiftSDK doRestore", Engine.TakeLog());
		Assert.Null(ToastWidget.gos);
		Assert.True(Info(2).IsLocked);

		AdPayCallback.Instance.handleResult("1_com.speeddrifting.cityracing.cash7");
		Assert.False(Info(2).IsLocked);
		Assert.Null(Engine.LastException);
	}

	[Fact]
	public void PayWayToggleSwitchesThePluginAndKeepsTheChoiceEachLabelledByItsWay()
	{
		FromMenu("btnSetting", () => { });
		const string way = "NewViewSetting(Clone)/panel/widgetPayway/";
		// On: the third-party way charges through the store; Off: the carrier plug-in, by phone bill.
		Assert.Equal("Store", Text("NewViewSetting(Clone)/labelAlipayOn"));
		Assert.Equal("Phone bill", Text("NewViewSetting(Clone)/labelAlipayOff"));
		// widgetAlipayOn sets PayWay 0 and PAY_INTOUCH with a plugin object and shows the Off
		// widget; widgetAlipayOff sets PayWay 1 and the third-party id with no plugin.
		Click(way + "widgetAlipayOn");
		Assert.Equal(0, GameSettings.PayWay);
		Assert.Equal(Payment.PAY_INTOUCH, Payment.CurrentPayWay);
		Assert.NotNull(Payment.PayPlugin);
		Assert.True(Active(way + "widgetAlipayOff"));
		Click(way + "widgetAlipayOff");
		Assert.Equal(1, GameSettings.PayWay);
		Assert.Equal(Payment.current3rdPayID, Payment.CurrentPayWay);
		Assert.Null(Payment.PayPlugin);
	}
}
