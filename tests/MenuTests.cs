/*
 * Checks the main menu: the logo delay, labels, dialogs, drawers, gifts, settings, video rewards,
 * daily sign-in, record uploads and first-visit analytics events. Menu boots the game in a chosen
 * language, resets the online service and the recorded analytics events, sets two private static
 * flags of MainController by reflection, runs an optional seeding action and waits past the logo,
 * then returns the scene's MainView for tests that read its fields. MenuNoSignIn is the same start
 * with today already signed in, so no sign-in dialog covers the menu. Coins are compared against
 * GameData.VAL_INIT_COIN plus each reward.
 */
using System;
using System.Linq;
using System.Reflection;
using Saga.SDK;
using Saga.SDK.Model;
using UnityEngine;
using Xunit;
using static TestGame;

public class MenuTests
{
	const string Main = "UIRoot/Main/";

	// The host's start in a new process, run past the logo to the menu.
	static MainView Menu(SystemLanguage language = SystemLanguage.English, Action prefs = null)
	{
		TestGame.Start(language);
		OnlineService.Reset();
		UMengAnalytics.Events.Clear();
		// The flags are private, so reflection is the only way to set them; false and true give
		// the menu a first visit, which FirstEventsAreSentOnce depends on.
		foreach (var (name, value) in new[] { ("isShowed", false), ("isFirstIn", true) })
			typeof(MainController).GetField(name, BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, value);
		prefs?.Invoke();
		Engine.Run(5.1f);
		return UnityEngine.Object.FindObjectOfType<MainView>();
	}

	static MainView MenuNoSignIn(SystemLanguage language = SystemLanguage.English)
	{
		// Today's date as the sign-in date keeps the daily sign-in dialog closed.
		return Menu(language, () => GameSettings.SignInDataTime = DateTime.Now.ToString("yyyy-MM-dd"));
	}

	[Fact]
	public void LogoOpensTheMenuAfterFiveSeconds()
	{
		TestGame.Start();
		// At 4.9 s the logo is still loaded; 0.2 s more crosses the five-second mark and the menu
		// scene comes up.
		Engine.Run(4.9f);
		Assert.Equal("Logo", Application.loadedLevelName);
		Engine.Run(0.2f);
		Assert.Equal("TestScene", Application.loadedLevelName);
		Assert.NotNull(UnityEngine.Object.FindObjectOfType<MainController>());
		Assert.Null(Engine.LastException);
	}

	[Fact]
	public void MenuShowsLabelsPlayerAndRankAndExitAsks()
	{
		Menu(prefs: () =>
		{
			GameSettings.SignInDataTime = DateTime.Now.ToString("yyyy-MM-dd");
			// The saved player name becomes the player button's label, and 350 skill points show
			// on the archive button with the Rank_2 sprite.
			PlayerPrefs.SetString("Hero_Name", "Ace");
			ArchiveInfoManager.SkillPoint = 350;
		});
		Assert.Equal("Exit", Text(Main + "btnQuit/label"));
		Assert.Equal("Settings", Text(Main + "btnSetting/label"));
		Assert.Equal("Career", Text(Main + "btnOffline/label"));
		Assert.Equal("Ace", Text(Main + "btnUserInfo/label"));
		Assert.Equal("Avatar_0", Engine.Find(Main + "btnUserInfo/imgFG").GetComponent<UISprite>().spriteName);
		Assert.Equal("350", Text(Main + "btnArchive/label"));
		Assert.Equal("Rank_2", Engine.Find(Main + "btnArchive/imgFG").GetComponent<UISprite>().spriteName);

		Click(Main + "btnQuit");
		Assert.Equal("Leave the game?", Text("UIRoot/DialogCommon(Clone)/labelInfo"));
		// Cancel removes the dialog without requesting a quit.
		Click("UIRoot/DialogCommon(Clone)/btnCancel");
		Assert.Null(Engine.Find("UIRoot/DialogCommon(Clone)"));
		Assert.False(Engine.QuitRequested);

		// The device back key closes an open drawer rather than asking to exit.
		Click(Main + "btnUserInfo");
		// The key is read on the next frame, so each press is followed by Engine.Frame.
		Engine.PressKey(KeyCode.Escape);
		Engine.Frame();
		// (-600, 0) is the avatar drawer's closed offset; open, it sits at zero.
		Assert.Equal(new Vector2(-600, 0), Engine.Find(Main + "panelAvatar").GetComponent<UIAnchor>().pixelOffset);
		Assert.Null(Engine.Find("UIRoot/DialogCommon(Clone)"));
		// With no drawer open, Escape opens the exit dialog, and its Confirm requests the quit.
		Engine.PressKey(KeyCode.Escape);
		Engine.Frame();
		Click("UIRoot/DialogCommon(Clone)/btnConfirm");
		Assert.True(Engine.QuitRequested);
		Assert.Null(Engine.LastException);
	}

	[Fact]
	public void MenuIsWiredAndStaysBeforeTheDeadlineAndQuitsAfterIt()
	{
		MainView view = MenuNoSignIn();
		// The result depends on the clock, so both cases are asserted together: past the deadline
		// the delegates stay unset and a quit is requested; before it, all are wired and no quit
		// is requested.
		bool dead = Constant.IsDeadTime();
		Assert.Equal(dead, view.delQuit == null);
		Assert.Equal(dead, view.delSetting == null);
		Assert.Equal(dead, view.drawerAvatar.delupdate == null);
		Assert.Equal(dead, Engine.QuitRequested);
	}

	[Fact]
	public void AvatarDrawerPicksAnAvatar()
	{
		MenuNoSignIn();
		UIAnchor anchor = Engine.Find(Main + "panelAvatar").GetComponent<UIAnchor>();
		Click(Main + "btnUserInfo");
		Assert.Equal(Vector2.zero, anchor.pixelOffset);
		// Picking avatar 2 stores index 2 and changes the player button's sprite to Avatar_2; a
		// second click on the button closes the drawer.
		Click(Main + "panelAvatar/btnAvatars2");
		Assert.Equal(2, GameSettings.AvatarIndex);
		Assert.Equal("Avatar_2", Engine.Find(Main + "btnUserInfo/imgFG").GetComponent<UISprite>().spriteName);
		Click(Main + "btnUserInfo");
		Assert.Equal(new Vector2(-600, 0), anchor.pixelOffset);
		Assert.Null(Engine.LastException);
	}

	[Fact]
	public void ArchiveDialogShowsRankAndCloses()
	{
		// 1000 skill points make the archive dialog's title Platinum.
		Menu(prefs: () => { GameSettings.SignInDataTime = DateTime.Now.ToString("yyyy-MM-dd"); ArchiveInfoManager.SkillPoint = 1000; });
		Click(Main + "btnArchive");
		string dialog = Main + "panelMain/DialogArchive(Clone)/";
		Assert.Equal("Platinum", Text(dialog + "labelTitle"));
		Assert.Equal("Skill points 1000", Text(dialog + "labelInfo"));
		Click(dialog + "btnConfirm");
		Assert.Null(Engine.Find(dialog));
		Assert.Null(Engine.LastException);
	}

	[Fact]
	public void FirstGiftStaysNotGotUnpaidAndIsGotOncePaid()
	{
		MenuNoSignIn();
		// The first gift is looked up in the shop data by its enum value cast to an index.
		ShopInfo gift = ShopInfoData.datas[(int)ShopController.SHOP_INNER_ID.FIRST_GIFT];
		Click(Main + "btnGiftFirst");
		// Buy alone, with no payment result, grants nothing: the gift stays not got and the coins
		// stay at the start value.
		Click("UIRoot/DialogGift(Clone)/btnBuy");
		Engine.Run(0.2f);
		Assert.False(gift.IsGot);
		Assert.Equal(GameData.VAL_INIT_COIN, GameSettings.CountCoin);
		Click("UIRoot/DialogGift(Clone)/btnClose");
		Assert.Null(Engine.Find("UIRoot/DialogGift(Clone)"));

		Click(Main + "btnGiftFirst");
		Click("UIRoot/DialogGift(Clone)/btnBuy");
		// Feeding the pay callback "1_gift" completes the purchase: the gift is got, 20000 coins
		// are added and the gift button hides.
		AdPayCallback.Instance.handleResult("1_gift");
		Assert.True(gift.IsGot);
		Assert.Equal(GameData.VAL_INIT_COIN + 20000, GameSettings.CountCoin);
		Assert.False(Active(Main + "btnGiftFirst"));
		Assert.Null(Engine.LastException);
	}

	[Fact]
	public void HelpAndServiceOpenAndGoBack()
	{
		MenuNoSignIn(SystemLanguage.Chinese);
		Click(Main + "btnHelp");
		Click("ViewHelp(Clone)/btnBack");
		Click(Main + "btnService");
		Assert.True(Active("ViewService(Clone)"));
		// Escape closes the service view; the help view was already closed by its Back button.
		Engine.PressKey(KeyCode.Escape);
		Engine.Frame();
		Assert.Null(Engine.Find("ViewService(Clone)"));
		Assert.Null(Engine.Find("ViewHelp(Clone)"));
		Assert.Null(Engine.LastException);
	}

	[Fact]
	public void SettingsTogglesStoreAndClose()
	{
		MenuNoSignIn();
		AudioSource music = GameObject.FindGameObjectWithTag("SoundBackground").GetComponent<AudioSource>();
		Assert.True(music.isPlaying);
		Click(Main + "btnSetting");
		Assert.True(Engine.Find("NewViewSetting(Clone)/Camera").GetComponent<AudioListener>().enabled);
		string p = "NewViewSetting(Clone)/panel/";
		// Clicking the On widget turns music off: the switch is stored as 0, the background track
		// stops and the Off widget shows; clicking Off starts it again.
		Click(p + "widgetMusic/widgetMusicOn");
		Assert.Equal(0, GameSettings.MusicSwitch);
		Assert.False(music.isPlaying);
		Assert.True(Active(p + "widgetMusic/widgetMusicOff"));
		Click(p + "widgetMusic/widgetMusicOff");
		Assert.True(music.isPlaying);
		Click(p + "widgetSound/widgetSoundOn");
		Assert.Equal(0f, NGUITools.soundVolume);
		// Gravity control and first-person view are each stored as 1.
		Click(p + "widgetControll/widgetGravityOn");
		Assert.Equal(1, GameSettings.ControlWay);
		Click(p + "widgetSight/widgetFirstSightOn");
		Assert.Equal(1, GameSettings.DriveView);

		// Restore is invoked by message; its Loaddata overlay appears at once and is gone within
		// 0.1 s.
		Engine.Find("NewViewSetting(Clone)").SendMessage("OnClickRestore");
		Assert.NotNull(Engine.Find(p + "Loaddata(Clone)"));
		Engine.Run(0.1f);
		Assert.Null(Engine.Find(p + "Loaddata(Clone)"));

		Click("NewViewSetting(Clone)/btnClose");
		// Close first shrinks the panel to zero scale; the view is destroyed once 0.3 s have
		// passed.
		Assert.Equal(Vector3.zero, Engine.Find(p.TrimEnd('/')).transform.localScale);
		Engine.Run(0.3f);
		Assert.Null(Engine.Find("NewViewSetting(Clone)"));
		Assert.Null(Engine.LastException);
	}

	[Fact]
	public void VideoRewardGivesThreeHundredCoinsOnlyWhenWatched()
	{
		MenuNoSignIn();
		Click(Main + "btnOnline");
		// Confirming the video offer adds 300 coins and a toast; a later OnVideoClosed("false")
		// neither takes them back nor adds more.
		Click("UIRoot/DialogCommon(Clone)/btnConfirm");
		Engine.Run(0.1f);
		Assert.Equal(GameData.VAL_INIT_COIN + 300, GameSettings.CountCoin);
		Assert.Equal("get 300 coins ", Text("UIRoot/ItemToast(Clone)/label"));
		UnityEngine.Object.FindObjectOfType<MainController>().OnVideoClosed("false");
		Assert.Equal(GameData.VAL_INIT_COIN + 300, GameSettings.CountCoin);
		Assert.Null(Engine.LastException);

		MenuNoSignIn(SystemLanguage.Chinese);
		// In Chinese the video button is hidden.
		Assert.False(Active(Main + "btnOnline"));
	}

	[Fact]
	public void SignInGrantsTodaysTileOnce()
	{
		// Yesterday's sign-in and a count of 3 put today on tiles[2], worth 1000 x 1; claiming it
		// adds 1000 coins, raises the count to 4, stores today and removes the tile's click
		// handler, while tiles[3] never had a listener.
		Menu(prefs: () => { GameSettings.SignInDataTime = DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd"); GameSettings.LoginDayCount = 3; });
		var tiles = Engine.Find(Main + "DialogSignIn(Clone)/panelItems").GetComponentsInChildren<ItemSignInWidget>();
		Assert.Equal(7, tiles.Length);
		Assert.True(tiles[0].imgGot.activeSelf);
		Assert.Equal("[DC143C]1000 x 1[-]", tiles[2].labelItem.text);
		tiles[2].GetComponent<UIEventListener>().onClick(tiles[2].gameObject);
		Assert.Equal(GameData.VAL_INIT_COIN + 1000, GameSettings.CountCoin);
		Assert.Equal(4, GameSettings.LoginDayCount);
		Assert.Equal(DateTime.Now.ToString("yyyy-MM-dd"), GameSettings.SignInDataTime);
		Assert.Null(tiles[2].GetComponent<UIEventListener>().onClick);
		Assert.Null(tiles[3].GetComponent<UIEventListener>());
		Click(Main + "DialogSignIn(Clone)/btnClose");
		Assert.Null(Engine.LastException);

		// Signed in today: no dialog; a paying player's rewards are doubled.
		MenuNoSignIn();
		Assert.Null(Engine.Find(Main + "DialogSignIn(Clone)"));
		// IsPrice set to "true" doubles the rewards: the first tile reads 500 x 2 and pays 1000.
		Menu(prefs: () => PlayerPrefs.SetString("IsPrice", "true"));
		Assert.Equal("[DC143C]500 x 2[-]", Engine.Find(Main + "DialogSignIn(Clone)").GetComponentInChildren<ItemSignInWidget>().labelItem.text);
		Click(Main + "DialogSignIn(Clone)/panelItems/ItemSignIn(Clone)");
		Assert.Equal(GameData.VAL_INIT_COIN + 1000, GameSettings.CountCoin);
	}

	[Fact]
	public void MenuUploadsWaitingRecordsAndHidesButtonsFromBlackUsers()
	{
		LevelInfo level = LevelInfoData.datas[3];
		// A waiting-upload mark for level 3 makes the menu send exactly one record, for that
		// level, and clear its need to upload.
		MainView view = Menu(prefs: () => PlayerPrefs.SetInt("LV_Upload" + level.GID, 1));
		Assert.Equal(level.GID, OnlineService.Records.Single().levelId);
		Assert.False(level.NeedUploaded());
		Assert.True(view.btnOnline.gameObject.activeSelf);
		// A successful upload stores the returned race id, 9, on the level's record.
		LevelInfo.UploadSuccess(level.GetRecord(), new ResponseRecordUpdate { raceId = 9 });
		Assert.Equal(9, level.GetRecord().id);

		// After AddBlack(0) and a reload the level reads as black, and a Chinese menu hides both
		// the video and award-rank buttons.
		OnlineService.AddBlack(0);
		PlayerPrefs.SetInt("LV_Upload" + level.GID, 1);
		Engine.LoadScene("MainScene");
		Assert.True(level.IsBlack());
		view = Menu(SystemLanguage.Chinese, () => OnlineService.AddBlack(0));
		Assert.False(view.btnOnline.gameObject.activeSelf);
		Assert.False(view.btnAwardRank.gameObject.activeSelf);
	}

	[Fact]
	public void FirstEventsAreSentOnce()
	{
		MenuNoSignIn();
		// Reloading the menu must not send the first-visit events again, so each is recorded once.
		Engine.LoadScene("MainScene");
		Assert.Single(UMengAnalytics.Events, e => e.id == "FirstMainView");
		Assert.Single(UMengAnalytics.Events, e => e.id == "FirstVisitMainView");
	}
}
