using DateTime = System.DateTime;
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using static TestGame;

public class RaceTests
{
	const string Status = "Race/HUD/finishedUI/labelStatus";

	// Picks a level as the player does, from the menu, with the level before it passed: Career and
	// the level's tile on its chapter's page, or for an exam, Exams, its page and the garage's start
	// (its ticket bought). The loading screen comes next.
	internal static void Pick(int levelId)
	{
		LevelInfo level = LevelInfoData.datas[levelId];
		if (levelId > 0) LevelInfoData.datas[levelId - 1].UnlockStars = 1;
		GameSettings.SignInDataTime = DateTime.Now.ToString("yyyy-MM-dd");
		GameSettings.IndexLevelPage = level.ChapterId;
		Engine.LoadScene("MainScene");
		if (level.ChapterId == 9)
		{
			CarInfoManager.GetCurrentCarInfo().IsLocked = false;
			LevelInfoManager.SetExamBuyed(levelId);
			Click("UIRoot/Main/btnExam");
			Engine.Run(0.5f);
			Click("ViewExam(Clone)/viewScroll/itemGrid/exam" + (levelId - 54) + "/btnSelect");
			Click("ViewCar(Clone)/btnMain");
		}
		else
		{
			Click("UIRoot/Main/btnOffline");
			Engine.Run(0.5f);
			Click("ViewLevel(Clone)/viewScroll/itemGrid/chapter" + level.ChapterId + "/level" + levelId % 6);
		}
		Engine.Run(0.5f);
		Assert.Equal("LoadingScene", Application.loadedLevelName);
	}

	// The race scene loaded straight after the pick, skipping the loading screen.
	internal static RaceManager Race(int levelId)
	{
		Pick(levelId);
		Engine.LoadScene("RaceScene");
		Engine.Run(2);
		return RaceManager.instance;
	}

	static WMCar_AI Opponent() { return Object.FindObjectOfType<WMCar_AI>(); }

	internal static WMWayKnow Way(WMCar car) { return car.GetComponent<WMWayKnow>(); }

	// Puts a car on the middle of the road, at a distance of the given lap.
	internal static void Put(WMCar car, int lap, float distance)
	{
		car.transform.position = RaceManager.instance.raceway.Point(distance, 0f);
		Way(car).lap = lap;
		Way(car).lapDistance = distance;
	}

	// Puts a car 10 m before the line on its last lap, with its race time, and lets it cross.
	static void Finish(WMCar car, float time)
	{
		Put(car, RaceManager.levelConfig.circles - 1, RaceManager.instance.raceway.RoadLength - 10f);
		car.totalTime = time;
		Engine.Run(2);
		Assert.True(car.RaceFinished);
	}

	[Fact]
	public void RaceFromTheLoadingScreenShowsItsLapsAndRecordsTheFinishOnce()
	{
		TestGame.Start();
		LevelInfo level = LevelInfoData.datas[50]; // overtake, reverse, 3 laps, one opponent
		int coin = GameSettings.CountCoin;
		Pick(50);
		Engine.Run(1);
		Click("Loading/DialogCommon(Clone)/btnCancel");
		Engine.Run(1);
		Click("Loading/container");
		Engine.Run(2);
		Assert.Equal("RaceScene", Application.loadedLevelName);

		RaceManager race = RaceManager.instance;
		Assert.Equal(RaceStatus.Racing, race.Status);
		Assert.Equal(-1, race.raceway.racingReverse);
		List<string> banners = new List<string>();
		while (race.Status == RaceStatus.Racing)
		{
			Transform start = race.raceway.startPoint;
			string banner = start.childCount > 0 ? start.GetChild(0).name : null;
			if (banner != null && !banners.Contains(banner)) banners.Add(banner);
			Engine.Run(1);
			Assert.True(Time.timeSinceLevelLoad < 300f);
		}
		Assert.Equal(new[] { "GO(Clone)", "LAP2(Clone)", "LAP3(Clone)" }, banners);
		Assert.Equal("Finish(Clone)", race.raceway.startPoint.GetChild(0).name);

		WMCar hero = race.racer;
		int stars = 3 - hero.register.standing;
		Assert.Equal(hero.totalTime, level.RecordTime);
		Assert.Equal(hero.totalTime, hero.register.time);
		Assert.Equal(stars, level.UnlockStars);
		int reward = level.FirstPassRewardCoin + level.RecordRewardCoin + level.StarRewardCoin[3 - stars];
		Assert.Equal(coin + reward, GameSettings.CountCoin);
		Assert.Equal(level.FirstPassRewardSkilPoint + level.RecordRewardSkillPoint + level.StarRewardSkillPoint[3 - stars], ArchiveInfoManager.SkillPoint);
		Assert.True(level.NeedUploaded());
		Assert.Equal("到达终点", Text(Status));

		// The race measured the frame rate for the next loading screen's quality check.
		Assert.InRange(FPSCounter2.averageFPS, 29f, 31f);

		Engine.Run(3.1f);
		Assert.Equal("CommonScene", Application.loadedLevelName);
		Assert.NotNull(Object.FindObjectOfType<LevelController>());
		Assert.Equal(coin + reward, GameSettings.CountCoin);
		// The level after it opens, not the one after that.
		Assert.False(Active("ViewLevel(Clone)/viewScroll/itemGrid/chapter8/level3/imgLock"));
		Assert.True(Active("ViewLevel(Clone)/viewScroll/itemGrid/chapter8/level4/imgLock"));
		Assert.Null(Engine.LastException);
	}

	[Fact]
	public void PassingAChaptersLastLevelOpensLevelSelectionOnTheNextChapter()
	{
		TestGame.Start();
		Finish(Race(5).racer, 60f); // 1-6
		Engine.Run(3.1f);
		Assert.Equal(LevelInfoData.datas[5].GID, GameSettings.MaxRaceLevelPassed);
		Assert.Equal(1, GameSettings.IndexLevelPage);
		Assert.Equal("IndexOn", Engine.Find("ViewLevel(Clone)/itemIndex/dot1").GetComponent<UISprite>().spriteName);
		Assert.Null(Engine.LastException);
	}

	[Fact]
	public void RecordCountsTheHerosNitrosAndTimesAtTheRoadsEdge()
	{
		TestGame.Start();
		LevelInfo level = LevelInfoData.datas[20];
		WMCar hero = Race(20).racer;
		Engine.Run(4); // the stock's start wait
		Click("Race/HUD/itemNitro");
		// Steering under the drift's hard turn, to the right edge and across to the left one.
		Engine.SetAcceleration(new Vector3(0.25f, 0f, 0f));
		Engine.Run(4);
		Engine.SetAcceleration(new Vector3(-0.25f, 0f, 0f));
		Engine.Run(4);
		Engine.SetAcceleration(Vector3.zero);
		Finish(hero, 100f);
		Assert.Equal(1, level.GetRecord().n2o);
		Assert.Equal(2, level.GetRecord().crash);
		Assert.Null(Engine.LastException);
	}

	[Fact]
	public void FinishedRanksAheadOfUnfinishedFasterFinishAheadOtherwiseFurtherAlong()
	{
		TestGame.Start();
		RaceManager race = Race(17);
		WMCar hero = race.racer;
		WMCar ai = Opponent();

		Put(ai, 0, 300f);
		Put(hero, 0, 200f);
		Engine.Frame();
		Assert.Equal(new[] { 1, 0 }, new[] { hero.standing, ai.standing });

		Finish(ai, 80f);
		Put(ai, 0, 10f);
		Put(hero, 0, 500f);
		Engine.Frame();
		Assert.True(hero.Behind(ai));
		Assert.Equal(new[] { 1, 0 }, new[] { hero.standing, ai.standing });

		Finish(hero, 60f);
		Assert.False(hero.Behind(ai));
		Assert.True(ai.Behind(hero));
		Assert.Equal(new[] { 0, 1 }, new[] { hero.standing, ai.standing });
		Assert.Equal(3, LevelInfoData.datas[17].UnlockStars);
		Assert.Null(Engine.LastException);
	}

	[Fact]
	public void SlowerFinishKeepsTheRecordFasterReplacesItLossCountsAFailure()
	{
		TestGame.Start();
		LevelInfo level = LevelInfoData.datas[14];
		Finish(Race(14).racer, 100f);
		float record = level.RecordTime;
		int coin = GameSettings.CountCoin;

		Finish(Race(14).racer, 120f);
		Assert.Equal(record, level.RecordTime);
		Assert.Equal(coin + level.StarRewardCoin[0], GameSettings.CountCoin);

		Finish(Race(14).racer, 90f);
		Assert.True(level.RecordTime < 91f);
		Assert.Equal(coin + 2 * level.StarRewardCoin[0] + level.RecordRewardCoin, GameSettings.CountCoin);
		Assert.Equal(0, level.FailTimes);
		coin = GameSettings.CountCoin;

		// Against the clock (60, 65 and 70 s): the time running out loses the race.
		LevelInfo timed = LevelInfoData.datas[7];
		int fails = timed.FailTimes;
		RaceManager race = Race(7);
		race.racer.totalTime = 69.9f;
		Engine.Run(0.5f);
		Assert.Equal(RaceStatus.Finished, race.Status);
		Assert.Equal("时间耗尽", Text(Status));
		Assert.Equal(fails + 1, timed.FailTimes);
		Assert.Equal(0, timed.UnlockStars);
		Assert.Equal(coin, GameSettings.CountCoin);

		Finish(Race(7).racer, 63f);
		Assert.Equal(2, timed.UnlockStars);
		Assert.Equal(fails + 1, timed.FailTimes);
		Assert.Equal(level.GID, GameSettings.MaxRaceLevelPassed); // a lower level passed keeps it
		Assert.Null(Engine.LastException);
	}

	[Fact]
	public void CarAirborneOverFourSecondsIsPutBackOnTheRoad()
	{
		TestGame.Start();
		WMCar hero = Race(20).racer;
		hero.transform.position += hero.transform.right * 30f;

		Engine.Run(3.8f);
		Assert.True(hero.transform.position.y < -10f);
		Engine.Run(0.4f);
		Assert.Equal(0f, hero.transform.position.y);
		Assert.True(Mathf.Abs(Way(hero).side) < 0.5f);
		Engine.Run(1);
		Assert.Equal(0f, hero.transform.position.y);
		Assert.Null(Engine.LastException);
	}

	[Fact]
	public void HeroSteersByTiltAndDriftsAtSpeed()
	{
		TestGame.Start();
		RaceManager race = Race(20);
		WMCar hero = race.racer;
		Engine.Run(4);
		float side = Way(hero).side;
		Engine.SetAcceleration(new Vector3(0.5f, 0f, 0f));
		Engine.Run(1);
		Assert.True(Way(hero).side > side + 2f);
		Assert.NotEmpty(Object.FindObjectOfType<Skidmarks>().marks);
		Assert.True(race.sound.skid.isPlaying);

		Engine.SetAcceleration(Vector3.zero);
		Assert.Null(Engine.LastException);
	}

	[Fact]
	public void OpponentBlocksHitsOrEscapesTheHeroAsItsRowSays()
	{
		TestGame.Start();
		// Level 20 blocks a car close behind (onto its side); 44 escapes it instead (AIUnfollow 1);
		// 5 hits a car alongside (AICrush 1).
		foreach (var (level, gap, side) in new (int, float, float?)[] { (20, 8f, null), (44, 8f, -3f), (5, 2f, null) })
		{
			WMCar hero = Race(level).racer;
			WMCar_AI ai = Opponent();
			Put(ai, 0, 300f);
			Put(hero, 0, 300f - gap);
			hero.transform.position += hero.transform.right * 4f;
			Engine.Run(4);
			Assert.True(Mathf.Abs(Way(ai).side - (side ?? Way(hero).side)) < 0.5f, level + ": " + Way(ai).side);
		}
		Assert.Null(Engine.LastException);
	}
}
