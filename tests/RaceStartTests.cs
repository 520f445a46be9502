/*
 * Follows each way into a race: a level picked from the levels view, an exam bought in the garage
 * and an award match, each to the loading screen and from there into RaceScene. FromMenu boots the
 * game, resets the online service, the analytics events and the FPS sample count, skips the
 * sign-in and presses a menu button; PickLevel goes through the levels view to one level; Loading
 * skips the menu and loads the loading scene for a level id. S formats a localized string by id
 * and Rank a rank string, so expected labels are built from the same formats the screen uses.
 */
using System;
using System.Collections.Generic;
using Saga.SDK;
using UnityEngine;
using Xunit;
using static TestGame;

public class RaceStartTests
{
	const string L = "Loading/";

	// The host's start past the logo to the menu (no sign-in due), then one of its buttons.
	static void FromMenu(string button, SystemLanguage language = SystemLanguage.English)
	{
		TestGame.Start(language);
		OnlineService.Reset();
		UMengAnalytics.Events.Clear();
		// The FPS sample count is cleared so that the quality choice does not use samples from an
		// earlier test; the slow-device test seeds its own.
		FPSCounter2.totalSamples = 0;
		GameSettings.SignInDataTime = DateTime.Now.ToString("yyyy-MM-dd");
		Engine.Run(5.1f);
		Click("UIRoot/Main/" + button);
		Engine.Run(0.5f);
	}

	// The loading screen of a level as the level view's pick opens it.
	static void PickLevel(int chapter, int index)
	{
		FromMenu("btnOffline");
		Click("ViewLevel(Clone)/viewScroll/itemGrid/chapter" + chapter + "/level" + index);
		Engine.Run(0.5f);
	}

	// The loading screen of a level selected before.
	static void Loading(int id)
	{
		TestGame.Start();
		// Cleared so the loading screen treats the level as a regular one and not an award match.
		SceneConstant.isAwardRank = false;
		LevelInfoManager.SetSelectedLevelInfo(id);
		Engine.LoadScene("LoadingScene");
	}

	static string S(int id, params object[] args) { return string.Format(i18n.GetString(id), args); }

	static string Rank(int n) { return S(StringDefine.POINT_RANK_AMOUNT, n); }

	[Fact]
	public void PickingALevelShowsItsRaceAndRewardsOnTheLoadingScreen()
	{
		PickLevel(0, 0);

		Assert.Equal("LoadingScene", Application.loadedLevelName);
		LevelInfo level = LevelInfoData.datas[0];
		Assert.Same(level, RaceGhostManager.currentLevelInfo);
		LevelConfig config = RaceManager.levelConfig;
		Assert.Same(TrackInfoData.datas[0], config.track);
		// Level 0 runs one lap in the forward direction as a fast-lap race, with time limits 60,
		// 65 and 70.
		Assert.Equal((1, false, RaceManager.RACE_MODE.FAST_LAP), (config.circles, config.isReverse, config.mode));
		Assert.Equal(new float[] { 60, 65, 70 }, config.timeLimits);
		VehicleInfo hero = RaceGhostManager.heroVehicle;
		CarInfo car = CarInfoManager.GetCurrentCarInfo();
		Assert.Same(car, hero.carInfo);
		// The hero's engine top speed is the car's current maximum plus 0.1.
		Assert.Equal(car.CurrentMaxSpeed + 0.1f, hero.engineData.topSpeed);
		Assert.Equal("RaceScene", Constant.SceneName2Load);

		Assert.Equal(S(StringDefine.LOADING_TITLE, "1", 1, "Downtown " + level.RaceType.ModeName), Text(L + "labelTitle"));
		Assert.Equal(S(StringDefine.LOADING_RULE, level.RaceType.Desc), Text(L + "panelWidgetInfo/labelRule"));
		// Direction string 1 is shown for a forward track; the reversed match further on shows
		// string 2.
		Assert.Equal(S(StringDefine.LOADING_TRACK, "Downtown", 1) + " " + i18n.GetString(StringDefine.LOADING_DIR_1), Text(L + "panelWidgetInfo/labelTrack"));
		Assert.Equal(S(StringDefine.LOADING_CAR, "C", car.CarName), Text(L + "panelWidgetInfo/labelCarNameHint"));
		Assert.Equal("IconC", Engine.Find(L + "panelWidgetInfo/imgCarClass").GetComponent<UISprite>().spriteName);
		// Level 0's rewards: 500 coins for the first play, 100 for a new record, 300 for rank 1
		// and 2 skill points for rank 3.
		Assert.Equal("+500", Text(L + "panelRegular/panelFirstPlay/panelInfoLabelFirstPlayCoin"));
		Assert.Equal("+100", Text(L + "panelRegular/panelInfoLabelNewRecordCoin"));
		Assert.Equal(Rank(1), Text(L + "panelRegular/panelStand1/panelInfoLabelStand1"));
		Assert.Equal("+300", Text(L + "panelRegular/panelStand1/panelInfoLabelStand1Coin"));
		Assert.Equal(Rank(3), Text(L + "panelRegular/panelStand3/panelInfoLabelStand3"));
		Assert.Equal("+2", Text(L + "panelRegular/panelStand3/panelInfoLabelStand3SkillPoint"));
		Assert.False(Active(L + "panelRegular/panelFirstPlayObtained"));
		Assert.False(Active(L + "panelExam"));
		Assert.Null(Engine.LastException);
	}

	[Fact]
	public void TimeLimitListsTimesAndOvertakeHidesTheThirdStand()
	{
		Loading(52);
		// Level 52's stands list time limits, 240, 255 and 270 s, written as 04:00.00 and so on.
		Assert.Equal(new[] { "04:00.00", "04:15.00", "04:30.00" }, Array.ConvertAll(new[] { 1, 2, 3 }, n => Text(L + "panelRegular/panelStand" + n + "/panelInfoLabelStand" + n)));
		Assert.EndsWith(i18n.GetString(StringDefine.LOADING_DIR_2), Text(L + "panelWidgetInfo/labelTrack"));

		Loading(2);
		// Level 2 shows rank 2 in its second stand and hides the third.
		Assert.Equal(Rank(2), Text(L + "panelRegular/panelStand2/panelInfoLabelStand2"));
		Assert.False(Active(L + "panelRegular/panelStand3"));
		Assert.Null(Engine.LastException);
	}

	[Fact]
	public void AnExamLevelShowsTheExamPanelUntilItsRankIsReached()
	{
		FromMenu("btnExam");
		CarInfoManager.GetCarInfoById(0).IsLocked = false;
		Click("ViewExam(Clone)/viewScroll/itemGrid/exam0/btnSelect");
		Engine.Run(0.5f);
		// exam0 belongs to chapter 9; marking level 54 bought lets Start go on without paying.
		Assert.True(LevelInfoManager.GetSelectedLevelInfo().ChapterId == 9);
		LevelInfoManager.SetExamBuyed(54);
		Click("ViewCar(Clone)/btnMain");
		Engine.Run(0.5f);

		Assert.Equal("LoadingScene", Application.loadedLevelName);
		Assert.Equal(S(StringDefine.LOADING_TITLE, "L", 1, S(StringDefine.GROPING, ArchiveInfoData.datas[1].ArchiveName)), Text(L + "labelTitle"));
		Assert.True(Active(L + "panelExam"));
		Assert.False(Active(L + "panelRegular"));
		Assert.Equal("RankLarge_1", Engine.Find(L + "panelExam/panelExamBargeBackground").GetComponent<UISprite>().spriteName);
		// Until the exam is passed, its hint names rank 1 and the 100 points needed; with 100
		// points the reloaded screen shows the obtained text.
		Assert.Equal(Rank(1) + S(StringDefine.CONTENT_EXAM_PASS_POINT, 100), Text(L + "panelExam/panelExamHint"));

		ArchiveInfoManager.SkillPoint = 100;
		Engine.LoadScene("LoadingScene");
		Assert.Equal(i18n.GetString(StringDefine.CONTENT_EXAM_OBTAINED), Text(L + "panelExam/panelExamHint"));
		Assert.Null(Engine.LastException);
	}

	[Fact]
	public void WatchingTheAdGivesTwoNitrosAndTheTapStartsTheRaceOnce()
	{
		PickLevel(0, 0);
		int nitros = GameSettings.CountN2O;
		// The loading screen opens with the ad offer; confirming gives two nitros, closes the
		// dialog and shows a toast.
		Click(L + "DialogCommon(Clone)/btnConfirm");
		Engine.Run(0.2f);
		Assert.Equal(nitros + 2, GameSettings.CountN2O);
		Assert.Null(Engine.Find(L + "DialogCommon(Clone)"));
		Assert.Equal("get 2 nitros", Text(L + "ItemToast(Clone)/label"));
		// The progress label shows a percentage in tens while loading.
		Assert.Matches(@"^LOADING\.\.\. \d0%$", Text(L + "labelProgress"));

		Engine.Run(5);
		// Once loaded, the label shows the restart hint with a countdown starting at 5.
		Assert.Equal(i18n.GetString(StringDefine.LOADING_RESTART_HINT) + " (5)", Text(L + "labelProgress"));
		Click(L + "container");
		Click(L + "container");
		// Two taps start the race only once: the scene is still loading after 1.3 s, has changed
		// 0.1 s later, and one StartLevel event is recorded.
		Engine.Run(1.3f);
		Assert.Equal("LoadingScene", Application.loadedLevelName);
		Assert.False(QualityManager.IsFastest());
		Assert.Null(Engine.LastException);
		Engine.Run(0.1f);
		Assert.Equal("RaceScene", Application.loadedLevelName);
		Assert.Single(UMengAnalytics.Events.FindAll(e => e.id == "StartLevel"));
	}

	[Fact]
	public void CancellingLoadsWithoutNitrosAndTheCountdownStartsTheRaceOnASlowDevice()
	{
		PickLevel(0, 0);
		int nitros = GameSettings.CountN2O;
		// An average of 12 FPS over 3 samples makes the device count as slow, so quality is set to
		// the fastest level.
		FPSCounter2.averageFPS = 12;
		FPSCounter2.totalSamples = 3;
		Click(L + "DialogCommon(Clone)/btnCancel");
		Engine.Run(1);
		Assert.Equal(nitros, GameSettings.CountN2O);
		Assert.Null(Engine.Find(L + "DialogCommon(Clone)"));
		Assert.True(QualityManager.IsFastest());
		UIEventListener container = UIEventListener.Get(Engine.Find(L + "container"));
		UIEventListener.VoidDelegate toContinue = container.onClick;
		int continued = 0;
		// Wraps the container's click handler to count how many times the countdown calls it.
		container.onClick = o => { continued++; toContinue(o); };

		Engine.Run(10);
		// With no tap, the countdown continues exactly once within 10 s, and the race scene loads
		// 1.4 s later.
		Assert.Equal(1, continued);
		Assert.Equal("LoadingScene", Application.loadedLevelName);
		Assert.Null(Engine.LastException);
		Engine.Run(1.4f);
		Assert.Equal("RaceScene", Application.loadedLevelName);
	}

	[Fact]
	public void TheAwardMatchOpensItsGarageAndItsOpponentsShowOnTheLoadingScreen()
	{
		FromMenu("btnAwardRank", SystemLanguage.Chinese);

		EntityAwardRank match = AwardRankManager.CurrentEntity;
		Assert.Same(OnlineService.GetCurrentMatch(), match);
		LevelInfo level = match.GetLevelInfo();
		Assert.Same(level, LevelInfoManager.GetSelectedLevelInfo());
		// The match gives the lap count and direction (1 for reversed) that the level it names
		// carries.
		Assert.Equal((level.RoundAmount, level.IsReverse ? 1 : 0), (match.trackLap.Value, match.trackDir.Value));
		List<EntityAwardRankAIInfo> ais = AwardRankManager.CurrentAIInfo.aiList;
		// One opponent for each AI info of the match's level, and at least one.
		Assert.Equal(AIInfoManager.GetAIInfosByLevelId(level.Id).Length, ais.Count);
		Assert.NotEmpty(ais);
		Assert.Equal(match.name, Text("ViewCar(Clone)/titleBar/btnDoubleLine/labelTitle"));
		// String 195 formats the match's entry cost into a toast.
		Assert.Equal(S(195, match.costValue.Value), Text("Common/ItemToast(Clone)/label"));

		int fit = CarInfoManager.AwardRankFitCarIndex;
		CarInfoManager.GetCarInfoById(fit).IsLocked = false;
		// The title button switches to the match's fitting car once it is unlocked.
		Click("ViewCar(Clone)/titleBar/btnDoubleLine");
		Assert.Equal(fit, CarInfoManager.CurrentCarId());
		Click("ViewCar(Clone)/btnMain");
		Engine.Run(0.6f);

		Assert.Equal("LoadingScene", Application.loadedLevelName);
		Assert.Equal(match.name, Text(L + "labelTitle"));
		Assert.True(Active(L + "panelAward"));
		Assert.False(Active(L + "panelRegular"));
		// There are three opponent slots; those past the opponent count are hidden, and each shown
		// one lists name, rank from skill points and car.
		for (int i = 0; i < 3; i++)
		{
			string item = L + "panelAward/panelAwardItems" + i;
			Assert.Equal(i < ais.Count, Active(item));
			if (i >= ais.Count) continue;
			Assert.Equal(ais[i].aiName, Text(item + "/name"));
			Assert.Equal(ArchiveInfoManager.GetArchivementBySkillPoint(ais[i].skillPoint.Value).ArchiveName, Text(item + "/rank"));
			Assert.Equal(CarInfoManager.GetCarInfoByGID(ais[i].carId.Value).CarName, Text(item + "/car"));
		}
		Assert.Null(Engine.LastException);
	}

	[Fact]
	public void AFreeMatchWithAClassLimitFitsTheClassesFirstCarOnItsLapsAndWay()
	{
		TestGame.Start(SystemLanguage.Chinese);
		OnlineService.Reset();
		GameSettings.SignInDataTime = DateTime.Now.ToString("yyyy-MM-dd");
		EntityAwardRankAIList none = new EntityAwardRankAIList { aiList = new List<EntityAwardRankAIInfo>() };
		// A free match on level 22001, three laps and direction 1, with no opponents; its zero
		// cost shows no toast.
		OnlineService.SetCurrentMatch(new EntityAwardRank { name = "Cup", levelId = 22001, trackDir = 1, trackLap = 3, costValue = 0, limitType = 4, limitId = 1 }, none);
		Engine.Run(5.1f);
		Click("UIRoot/Main/btnAwardRank");
		Engine.Run(0.5f);

		Assert.Null(Engine.Find("Common/ItemToast(Clone)"));
		// This match's limit yields class A, and car 6 is the first A car.
		Assert.Equal(6, CarInfoManager.AwardRankFitCarIndex);
		Assert.Equal(S(102, "A"), Text("ViewCar(Clone)/titleBar/btnDoubleLine/labelState"));
		CarInfoManager.GetCarInfoById(6).IsLocked = false;
		Click("ViewCar(Clone)/titleBar/btnDoubleLine");
		Click("ViewCar(Clone)/btnMain");
		Engine.Run(0.6f);

		// The race takes the match's 3 laps and reversed direction, which also appear in the track
		// label.
		Assert.Equal((3, true), (RaceManager.levelConfig.circles, RaceManager.levelConfig.isReverse));
		Assert.Equal(S(StringDefine.LOADING_TRACK, "Downtown", 3) + " " + i18n.GetString(StringDefine.LOADING_DIR_2), Text(L + "panelWidgetInfo/labelTrack"));
		// With no opponents, even the first opponent slot is hidden.
		Assert.False(Active(L + "panelAward/panelAwardItems0"));
		Assert.Null(Engine.LastException);
	}
}
