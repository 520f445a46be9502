/*
 * Drives the garage, level-selection and exam screens through the simulated host, clicking UI
 * paths and checking labels, sprites, car ids, coins and saved settings. Each test enters through
 * FromMenu, which boots the game, clears the sign-in and current-level state, runs an optional
 * seeding action, waits past the logo and presses one menu button. Sprite, CarPaint, PanelIn and
 * Current read back the state the assertions compare. The loaded scene name and
 * RaceGhostManager.currentLevelInfo show whether a click changed screens or started a race: the
 * level info stays null when a start is refused.
 */
using System;
using UnityEngine;
using Xunit;
using static TestGame;

public class CommonTests
{
	/// <summary>
	/// Path prefixes of the cloned view roots; each check appends a child path, as in Car +
	/// "labelCarName".
	/// </summary>
	const string Car = "ViewCar(Clone)/";
	const string Level = "ViewLevel(Clone)/";
	const string Exam = "ViewExam(Clone)/";

	// The host's start, past the logo to the menu, then one of the menu's buttons.
	static void FromMenu(string button, Action prefs = null)
	{
		TestGame.Start();
		// Marking today as already signed in keeps the sign-in dialog from opening over the menu,
		// which MenuTests shows happens for an earlier date.
		GameSettings.SignInDataTime = DateTime.Now.ToString("yyyy-MM-dd");
		// Cleared so that a test can assert it is still null after a click that must not start a
		// race.
		RaceGhostManager.currentLevelInfo = null;
		// Runs after the resets and before the menu loads, so seeded locks and saved pages are in
		// place when the views first read them.
		prefs?.Invoke();
		// 5.1 s is just past the logo's five seconds, after which the menu is up.
		Engine.Run(5.1f);
		Click("UIRoot/Main/" + button);
		Engine.Run(0.5f);
	}

	/// <summary>
	/// Engine.Find gives null for a missing path, as other tests assert, so a wrong path fails here
	/// with an exception rather than with a wrong sprite name.
	/// </summary>
	static string Sprite(string path) { return Engine.Find(path).GetComponent<UISprite>().spriteName; }

	static CarInfo Current { get { return CarInfoManager.GetCurrentCarInfo(); } }

	static string CarPaint()
	{
		// Name of the material on the first Renderer of the shown car model; the tests compare it
		// with "Paint" plus the paint's index.
		return SceneConstant.CommonController.carShowWidget.carView.GetComponentInChildren<Renderer>().material.name;
	}

	static bool PanelIn(string path)
	{
		DrawerAnimationWidget panel = Engine.Find(path).GetComponent<DrawerAnimationWidget>();
		// A drawer counts as open only when its anchor's pixel offset equals the drawer's
		// in-position; any other offset, including the out-position, reads as closed.
		return panel.GetComponent<UIAnchor>().pixelOffset == panel.positionOffSetIn;
	}

	[Fact]
	public void GarageShowsTheCarAndPrevNextAndClassTabsChangeIt()
	{
		// Car 0 is locked so that the lock overlay and its coin price are shown.
		FromMenu("btnGarage", () => CarInfoManager.GetCarInfoById(0).IsLocked = true);

		Assert.Equal("CommonScene", Application.loadedLevelName);
		Assert.Equal("Camaro", Text(Car + "labelCarName"));
		Assert.Equal("IconC", Sprite(Car + "imgClass"));
		Assert.Equal("200", Text(Car + "labelRealMaxSpeed"));
		Assert.Equal("230", Text(Car + "labelRealMaxMaxSpeed"));
		Assert.Equal("50", Text(Car + "labelRealAccele"));
		Assert.Equal("+6", Text(Car + "panPerformance/progressMaxspeed0/label"));
		Assert.Equal("Paint0", CarPaint());
		Assert.Equal(4, Engine.Find(Car + "panChangePaint/containerItemPaint").transform.childCount);
		Assert.True(Active(Car + "imgLock"));
		Assert.Equal("5000", Text(Car + "imgLock/btnUnlockCarCoin/label"));

		// Next moves from car 0 to car 1, whose name and speed replace car 0's.
		Click(Car + "btnNext");
		Assert.Equal(CarInfoManager.GetCarInfoById(1).CarName, Text(Car + "labelCarName"));
		Assert.Equal("208", Text(Car + "labelRealMaxSpeed"));
		// Two Prev presses from car 1 go to car 0 and then wrap to the last car, id 15, an S-class
		// car.
		Click(Car + "btnPrev");
		Click(Car + "btnPrev");
		Assert.Equal(15, CarInfoManager.CurrentCarId());
		Assert.Equal("IconS", Sprite(Car + "imgClass"));
		Assert.Equal("Paint60", CarPaint());

		// Tabs count C, B, A, S; each picks the first car of its class.
		foreach (var (tab, car) in new[] { ("btnC", 0), ("btnB", 3), ("btnA", 6), ("btnS", 11) })
		{
			// Each tab must select its class's first car and light its own highlight.
			Click(Car + "titleBar/" + tab);
			Assert.Equal(car, CarInfoManager.CurrentCarId());
			Assert.True(Active(Car + "titleBar/" + tab + "/imgFG"));
		}
		// The loop leaves the S tab picked, so car 11 is the one shown.
		Assert.Equal(CarInfoManager.GetCarInfoById(11).CarName, Text(Car + "labelCarName"));

		// The garage was opened from the menu, so Back returns to MainScene.
		Click(Car + "titleBar/btnBack");
		Engine.Run(0.2f);
		Assert.Equal("MainScene", Application.loadedLevelName);
		Assert.Null(Engine.LastException);
	}

	[Fact]
	public void TitleBarShopPanelsSlideAndBackFirstClosesThem()
	{
		FromMenu("btnGarage");

		// 10000 is the coin count of a fresh game, also asserted after a free exam start.
		Assert.Equal("10000", Text(Car + "titleBar/btnCoin/label"));
		Click(Car + "titleBar/btnCoin");
		Assert.True(PanelIn(Car + "titleBar/panelCoinShop"));
		// Opening the nitro shop slides the coin shop out: only one title-bar drawer is in at a
		// time.
		Click(Car + "titleBar/btnN2O");
		Assert.True(PanelIn(Car + "titleBar/panelN2OShop"));
		Assert.False(PanelIn(Car + "titleBar/panelCoinShop"));

		// The first Back only closes the open drawer and keeps the scene; the second one leaves
		// for the menu.
		Click(Car + "titleBar/btnBack");
		Engine.Run(0.2f);
		Assert.Equal("CommonScene", Application.loadedLevelName);
		Assert.False(PanelIn(Car + "titleBar/panelN2OShop"));
		Click(Car + "titleBar/btnBack");
		Engine.Run(0.2f);
		Assert.Equal("MainScene", Application.loadedLevelName);
	}

	[Fact]
	public void PaintPanelShowsThePickedPaintAndClosingDropsALockedOne()
	{
		FromMenu("btnGarage");
		// Paint items are named "ItemPaint" plus their index.
		string paints = Car + "panChangePaint/containerItemPaint/ItemPaint";

		Click(Car + "btnFunction");
		Assert.True(PanelIn(Car + "panChangePaint"));
		Assert.True(Active(Car + "btnFunction/switchPaintAndUpgrade/objOn"));
		// Paint 2 shows a price widget and paint 0 does not, so paint 0 is owned.
		Assert.True(Active(paints + "2/WidgetCurrency"));
		Assert.False(Active(paints + "0/WidgetCurrency"));

		// Picking a paint not yet owned previews it on the car and offers a buy button.
		Click(paints + "2");
		Assert.Equal("Paint2", CarPaint());
		Assert.True(Active(paints + "2/btnBuy"));

		// Closing the panel on a paint that is not owned puts the selection back to paint 0, both
		// in the data and on the model.
		Click(Car + "btnFunction");
		Assert.False(PanelIn(Car + "panChangePaint"));
		Assert.Equal(0, Current.GetCurrentSelectedPaintIndex());
		Assert.Equal("Paint0", CarPaint());

		// A paint on trial stays on the car.
		Current.CurrentTrialPaint = 1;
		Click(Car + "btnFunction");
		Click(paints + "1");
		Click(Car + "btnFunction");
		Assert.Equal("Paint1", CarPaint());
		Assert.Equal(1, Current.GetCurrentSelectedPaintIndex());
		Assert.Null(Engine.LastException);
	}

	[Fact]
	public void LevelSelectionPagesOnTheSavedPageAndAnUnlockedLevelStartsItsRace()
	{
		// Page 2 is seeded as the saved page, so the view opens on it.
		FromMenu("btnOffline", () => GameSettings.IndexLevelPage = 2);

		Assert.Equal("Levels", Text(Level + "titleBar/labelSingleLine"));
		Assert.Equal("IndexOn", Sprite(Level + "itemIndex/dot2"));
		Click(Level + "imgNext");
		Assert.Equal(3, GameSettings.IndexLevelPage);
		// A touch dragged from x 600 to x 1200 pages back by one, from 3 to 2.
		Engine.SetTouch(600, 500, TouchPhase.Began);
		Engine.SetTouch(1200, 500, TouchPhase.Ended);
		Engine.Run(0.2f);
		Assert.Equal(2, GameSettings.IndexLevelPage);
		// Prev goes 2, 1, 0 and then wraps to page 8, the last page; Next from 8 wraps to 0.
		foreach (int page in new[] { 1, 0, 8 })
		{
			Click(Level + "imgPrev");
			Assert.Equal(page, GameSettings.IndexLevelPage);
		}
		Assert.Equal("IndexOn", Sprite(Level + "itemIndex/dot8"));
		Assert.Equal("IndexOff", Sprite(Level + "itemIndex/dot2"));
		Click(Level + "imgNext");
		Assert.Equal(0, GameSettings.IndexLevelPage);

		string chapter = Level + "viewScroll/itemGrid/chapter";
		// Chapter 8's level 1 is locked: clicking it starts nothing and currentLevelInfo stays
		// null.
		Assert.True(Active(chapter + "8/level1/imgLock"));
		Click(chapter + "8/level1");
		Assert.Null(RaceGhostManager.currentLevelInfo);

		// Chapter 0's level 0 is LevelInfoData.datas[0]; the click makes that same object both the
		// selected level and the race's current level.
		Click(chapter + "0/level0");
		Assert.Same(LevelInfoData.datas[0], LevelInfoManager.GetSelectedLevelInfo());
		Assert.Same(LevelInfoData.datas[0], RaceGhostManager.currentLevelInfo);
		Assert.Null(Engine.LastException);
	}

	[Fact]
	public void GarageNextOpensTheLevelsWhoseBackReturnsToTheScreenBefore()
	{
		// Menu, garage, its next button to the levels; Back there returns to the garage.
		FromMenu("btnGarage", () => CarInfoManager.GetCarInfoById(0).IsLocked = false);
		// With car 0 unlocked, the garage entered from the menu shows a Next button rather than a
		// start.
		Assert.Equal("BtnNext", Sprite(Car + "btnMain/imgFG"));
		Click(Car + "btnMain");
		Engine.Run(0.5f);
		// The garage is hidden rather than destroyed; Back from the levels shows it again.
		Assert.False(Active(Car));
		// A new player has the first level open, the next one locked.
		Assert.False(Active(Level + "viewScroll/itemGrid/chapter0/level0/imgLock"));
		Assert.True(Active(Level + "viewScroll/itemGrid/chapter0/level1/imgLock"));
		// Levels opened from the garage return to it on Back instead of to the menu.
		Click(Level + "titleBar/btnBack");
		Engine.Run(0.2f);
		Assert.True(Active("ViewCar(Clone)"));
		Assert.False(Active("ViewLevel(Clone)"));

		// Opened straight from the menu, the same Back goes to MainScene.
		FromMenu("btnOffline");
		Click(Level + "titleBar/btnBack");
		Engine.Run(0.2f);
		Assert.Equal("MainScene", Application.loadedLevelName);
		Assert.Null(Engine.LastException);
	}

	[Fact]
	public void LeavingTheGarageOnACarNotBoughtPutsBackTheTopmostUnlockedCar()
	{
		FromMenu("btnGarage", () => CarInfoManager.GetCarInfoById(3).IsLocked = false);
		// Prev from car 3 lands on a car that is not unlocked.
		Click(Car + "btnPrev");
		Assert.Equal("Shelby", Text(Car + "labelCarName"));
		// Leaving on that car puts back car 3, the unlocked car; the loading screen then names car
		// 3 as the one raced.
		Click(Car + "titleBar/btnBack");
		Engine.Run(0.2f);
		Click("UIRoot/Main/btnOffline");
		Engine.Run(0.5f);
		Click(Level + "viewScroll/itemGrid/chapter0/level0");
		Engine.Run(0.5f);
		Assert.Equal(CarInfoManager.GetCarInfoById(3).CarName, Text("Loading/panelWidgetInfo/labelCarName"));

		// An unlocked car stays, though a higher one is unlocked too.
		FromMenu("btnGarage", () => { CarInfoManager.GetCarInfoById(3).IsLocked = false; CarInfoManager.GetCarInfoById(15).IsLocked = false; });
		Click(Car + "btnNext");
		Click(Car + "btnNext");
		Click(Car + "btnNext");
		Click(Car + "titleBar/btnBack");
		Engine.Run(0.2f);
		Assert.Equal(3, CarInfoManager.CurrentCarId());
		Assert.Null(Engine.LastException);
	}

	[Fact]
	public void ExamPageOpensTheGarageWhoseStartBuysTheTicketOnce()
	{
		FromMenu("btnExam", () => GameSettings.IndexExamPage = 7);

		// The saved page 7 is past the last exam page, so it is clamped to 5; Next from 5 wraps to
		// 0.
		Assert.Equal(5, GameSettings.IndexExamPage);
		Assert.Equal("IndexOn", Sprite(Exam + "itemIndex/dot5"));
		Click(Exam + "imgNext");
		Assert.Equal(0, GameSettings.IndexExamPage);
		Click(Exam + "imgPrev");
		Assert.Equal(5, GameSettings.IndexExamPage);
		Assert.Equal("L-1 Exam", Text(Exam + "viewScroll/itemGrid/exam0/labelTitle"));

		// Car 0 is unlocked so that the garage can start the exam with it.
		CarInfoManager.GetCarInfoById(0).IsLocked = false;
		// Selecting an exam opens the garage in exam mode, with the exam's name in the title and
		// Start on the main button.
		Click(Exam + "viewScroll/itemGrid/exam0/btnSelect");
		Assert.Equal((int)CarController.EntryEnum.exam, CarController.entry);
		Assert.Equal("L-1 Exam", Text(Car + "titleBar/btnDoubleLine/labelTitle"));
		Assert.Equal("BtnStart", Sprite(Car + "btnMain/imgFG"));

		// Too few coins: the ticket is not bought and the race does not start.
		GameSettings.CountCoin = 100;
		Click(Car + "btnMain");
		Engine.Run(0.5f);
		Assert.False(LevelInfoManager.IsExamBuyed(54));
		Assert.Null(RaceGhostManager.currentLevelInfo);

		GameSettings.CountCoin = 6000;
		Click(Car + "btnMain");
		Engine.Run(0.5f);
		// 6000 less 1000 left means the ticket cost 5000; exam0 is level 54, now marked as bought
		// and set as the race.
		Assert.Equal(1000, GameSettings.CountCoin);
		Assert.True(LevelInfoManager.IsExamBuyed(54));
		Assert.Equal(54, RaceGhostManager.currentLevelInfo.Id);

		// Bought once: the next start does not pay.
		FromMenu("btnExam", () => { GameSettings.IndexExamPage = 0; CarInfoManager.GetCarInfoById(0).IsLocked = false; });
		// Sets the bought mark through PlayerPrefs directly; with it set, the start spends nothing
		// and the coins stay at the fresh 10000.
		PlayerPrefs.SetInt("Exam_Buyed54", 1);
		Click(Exam + "viewScroll/itemGrid/exam0/btnSelect");
		Click(Car + "btnMain");
		Engine.Run(0.5f);
		Assert.Equal(10000, GameSettings.CountCoin);
		Assert.Equal(54, RaceGhostManager.currentLevelInfo.Id);
		Assert.Null(Engine.LastException);
	}

	[Fact]
	public void LimitsShowInTheTitleAndSwitchToTheCarOrClassAsked()
	{
		// Exam 2 asks for car 3: the garage switches to it, the title's button switches back.
		FromMenu("btnExam", () => GameSettings.IndexExamPage = 1);
		Click(Exam + "viewScroll/itemGrid/exam1/btnSelect");
		Assert.Equal(3, CarInfoManager.CurrentCarId());
		// Format string 103 takes the asked car's name for the title's state label.
		Assert.Equal(string.Format(i18n.GetString(103), Current.CarName), Text(Car + "titleBar/btnDoubleLine/labelState"));
		// Browsing is not restricted: Next still moves to car 4, and the title button goes back to
		// car 3.
		Click(Car + "btnNext");
		Assert.Equal(4, CarInfoManager.CurrentCarId());
		Click(Car + "titleBar/btnDoubleLine");
		Assert.Equal(3, CarInfoManager.CurrentCarId());
		Assert.Equal(Current.CarName, Text(Car + "labelCarName"));

		// Exam 3 allows class B or lower: an S car is switched to the first B car, and a start
		// with an A car switches instead of starting.
		FromMenu("btnExam", () =>
		{
			// Car 11 is an S car, and exam 56 is marked bought so that the start is not stopped by
			// the ticket.
			GameSettings.IndexExamPage = 2;
			CarInfoManager.ChangeCarById(11);
			LevelInfoManager.SetExamBuyed(56);
		});
		Click(Exam + "viewScroll/itemGrid/exam2/btnSelect");
		// Selecting the exam swaps the S car for car 3, the first B car; format string 102 names
		// the class.
		Assert.Equal(3, CarInfoManager.CurrentCarId());
		Assert.Equal(string.Format(i18n.GetString(102), "B"), Text(Car + "titleBar/btnDoubleLine/labelState"));
		// Unlocking car 6, the first A car, lets the A tab select it.
		CarInfoManager.GetCarInfoById(6).IsLocked = false;
		Click(Car + "titleBar/btnA");
		Assert.Equal(6, CarInfoManager.CurrentCarId());
		// A start on that A car runs no race and switches back to car 3 instead.
		Click(Car + "btnMain");
		Engine.Run(0.5f);
		Assert.Null(RaceGhostManager.currentLevelInfo);
		Assert.Equal(3, CarInfoManager.CurrentCarId());
		Assert.Null(Engine.LastException);
	}
}
