/*
 * Starts races through RaceTests.Race and checks the race HUD: the nitro button, track pickups and
 * checkpoints, drift nitro, opponents' nitro, the level-0 tutorial, pause, and the input and
 * camera switches. Put and Way, also from RaceTests, place a car on the track and read its lap
 * distance and side. IsPowerNtroActived takes an index for the nitro source; here 2 is the tapped
 * or opponent nitro, 1 the pickup and 4 the drift. Every wait runs simulated time, so calls to
 * Speed also move the race on by one second.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static RaceTests;
using static TestGame;

public class RaceHudTests
{
	const string H = "Race/HUD/";
	const string T = H + "tutorial/";

	static WMCar_AI Rhythm(string rhythm)
	{
		// The first opponent whose AI rhythm type matches; First throws if the race has none.
		return Object.FindObjectsOfType(typeof(WMCar_AI)).Cast<WMCar_AI>().First(ai => ai.register.vehicle.aiInfo.AIRhythmType == rhythm);
	}

	// Metres driven in the next second.
	static float Speed(WMCar car)
	{
		// Advances the whole race by one second, so each call also moves later timings on.
		float d = car.PassDistance;
		Engine.Run(1);
		return car.PassDistance - d;
	}

	[Fact]
	public void NitroTapBurnsOneNitroRaisingTheSpeedLimitForItsTime()
	{
		TestGame.Start();
		WMCar hero = Race(20).racer;
		Assert.False(Engine.Find(H + "tutorial").activeSelf);
		Assert.Equal("5", Text(H + "itemNitro/labelNitro"));
		Click(H + "itemNitro"); // before the stock's 5 s start wait is over
		// A tap during the start wait is ignored and spends nothing.
		Assert.False(hero.IsPowerNtroActived(2));
		Engine.Run(7);
		// After 7 s the car is at its normal top speed, the baseline for the boost.
		float top = Speed(hero);

		Click(H + "itemNitro");
		// Of the two taps only the first spends a nitro: the stock goes from 5 to 4, as the label
		// shows.
		Click(H + "itemNitro"); // while it burns
		Assert.Equal(4, GameSettings.CountN2O);
		Assert.Equal("4", Text(H + "itemNitro/labelNitro"));
		Assert.True(hero.IsPowerNtroActived(2));
		Assert.True(hero.nitroEmitters[0].activeSelf);
		Engine.Run(1);
		// The boosted car covers more than 5 m more per second than the baseline.
		Assert.True(Speed(hero) > top + 5f);
		// By now 5.5 s have passed since the tap (1 s, the 1 s inside Speed, then 3.5 s), and the
		// burn and its flame are over.
		Engine.Run(3.5f);
		Assert.False(hero.IsPowerNtroActived(2));
		Assert.False(hero.nitroEmitters[0].activeSelf);

		Engine.Run(5); // its wait after a burn
		// With an empty stock a tap does nothing; giving back one nitro lets the next tap fire.
		GameSettings.CountN2O = 0;
		Click(H + "itemNitro");
		Assert.False(hero.IsPowerNtroActived(2));
		Assert.Equal(0, GameSettings.CountN2O);
		GameSettings.CountN2O = 1;
		Click(H + "itemNitro");
		Assert.True(hero.IsPowerNtroActived(2));
		Assert.Null(Engine.LastException);
	}

	[Fact]
	public void PickupFiresTheTemporaryNitroAndHidesCheckpointCountsForTheHeroOnly()
	{
		TestGame.Start();
		RaceManager race = Race(20); // track 6: pickups at 1100 (L, M, R), 2540 (L), 3190 (R); checkpoints 830, 1690, 2570
		WMCar hero = race.racer;
		GameObject[] pickups = Engine.Roots.Where(g => g.name == "N2O(Clone)").ToArray();
		Assert.Equal(5, pickups.Length);
		Assert.All(pickups, p => Assert.Equal(12, p.layer));
		Assert.Equal(3, Engine.Roots.Count(g => g.name == "CheckPoint(Clone)" && g.layer == 13));

		// Lane 0, 10 m short of the middle pickup at 1100, so the car reaches it within one
		// second.
		Put(hero, 0, 1090f);
		Engine.Run(1);
		GameObject eaten = pickups.Single(p => !p.activeSelf);
		Assert.Equal(race.raceway.Point(1100f, 0f), eaten.transform.position);
		Assert.True(hero.IsPowerNtroActived(1));
		// A pickup's nitro does not spend the stock, which stays at 5; its burn is over 3 s later.
		Assert.Equal(5, GameSettings.CountN2O);
		Engine.Run(3);
		Assert.False(hero.IsPowerNtroActived(1));

		Assert.Equal(0, race.CheckPoints);
		// Put back to 820 m, the hero crosses the first checkpoint at 830 and the count becomes 1.
		Put(hero, 0, 820f);
		Engine.Run(1);
		Assert.Equal(1, race.CheckPoints);
		WMCar ai = Rhythm("Surpass");
		// An opponent crossing the 1690 checkpoint leaves the count at 1, since only the hero's
		// crossings count.
		Put(ai, 0, 1680f);
		Engine.Run(1);
		Assert.True(ai.PassDistance > 1692f);
		Assert.Equal(1, race.CheckPoints);
		Assert.Null(Engine.LastException);
	}

	[Fact]
	public void DriftNitroFillsAfterThreeSecondsOfDriftAndFiresWhenItEnds()
	{
		TestGame.Start();
		WMCar hero = Race(20).racer;
		Engine.Run(5);
		// A sideways tilt of 0.5 keeps the car drifting; after 2.5 s the meter is not full, and
		// after 3.5 s it is.
		Engine.SetAcceleration(new Vector3(0.5f, 0f, 0f));
		Engine.Run(2.5f);
		Assert.False(hero.driftNitro.CouldFire());
		Engine.Run(1);
		Assert.True(hero.driftNitro.CouldFire());
		Assert.False(hero.IsPowerNtroActived(4));
		// Levelling the device ends the drift, which fires the drift nitro and empties the meter;
		// the burn is over within 3 s.
		Engine.SetAcceleration(Vector3.zero);
		Engine.Run(1);
		Assert.True(hero.IsPowerNtroActived(4));
		Assert.False(hero.driftNitro.CouldFire());
		Engine.Run(3);
		Assert.False(hero.IsPowerNtroActived(4));
		Assert.Null(Engine.LastException);
	}

	[Fact]
	public void LeadFiresItsNitroStaleOnlyWithTheHeroMoreThan15Ahead()
	{
		TestGame.Start();
		WMCar hero = Race(3).racer;
		WMCar_AI lead = Rhythm("Lead"), stale = Rhythm("Stale");
		// The stale opponent starts 50 m ahead of the hero: the lead fires by 3.5 s, while the
		// stale one holds its nitro.
		Put(stale, 0, 300f);
		Put(hero, 0, 250f);
		Engine.Run(3.5f);
		Assert.True(lead.IsPowerNtroActived(2));
		Assert.False(stale.IsPowerNtroActived(2));

		// With the hero 20 m past the stale opponent, more than the 15 m in the test's name, it
		// fires within 0.1 s.
		Put(hero, 0, Way(stale).lapDistance + 20f);
		Engine.Run(0.1f);
		Assert.True(stale.IsPowerNtroActived(2));
		Assert.Null(Engine.LastException);
	}

	[Fact]
	public void OpponentSpendsItsNitrosAndAnEmptyStockGainsOneAtEachLap()
	{
		TestGame.Start();
		RaceManager race = Race(54); // AIN2OAmount -1
		WMCar_AI lead = Rhythm("Lead");
		Engine.Run(3.5f);
		Assert.True(lead.IsPowerNtroActived(2)); // the one gained at the start line
		Engine.Run(11);
		// 11 s later the lead's burn is over and its stock is spent.
		Assert.False(lead.IsPowerNtroActived(2));

		// Lane -1, 5 m before the line; crossing it gives the empty stock one nitro, which fires
		// within the second.
		Put(lead, -1, race.raceway.RoadLength - 5f);
		Engine.Run(1);
		Assert.True(lead.IsPowerNtroActived(2));
		Assert.Null(Engine.LastException);
	}

	[Fact]
	public void Level0TutorialShowsItsMessageAtItsDistanceAndGoesOnAfter3Seconds()
	{
		TestGame.Start();
		WMCar hero = Race(0).racer;
		TutorialController tutorial = Object.FindObjectOfType<TutorialController>();
		GameObject box = Engine.Find(T + "objMsgBox");
		// Each frame before the message must be under 30 m, so the box opens at the first frame
		// past 30 m.
		while (!box.activeSelf)
		{
			Assert.True(hero.PassDistance < 30f);
			Engine.Frame();
		}
		Assert.True(hero.PassDistance >= 30f);
		Assert.Equal("Steering", Text(T + "objMsgBox/labelTip1"));
		Assert.Equal("OK", Text(T + "objMsgBox/labelButton"));
		float distance = hero.PassDistance;
		// At 2.5 s OnGet is ignored; the box stays open and the car stays frozen at the same
		// distance.
		Engine.Run(2.5f);
		tutorial.OnGet();
		Assert.True(box.activeSelf);
		Assert.Equal(distance, hero.PassDistance);

		Engine.Run(0.5f);
		// Past 3 s OnGet closes the box, moves to tutorial step 1 and lets the car drive again.
		tutorial.OnGet();
		Assert.False(box.activeSelf);
		Assert.Equal(1, tutorial.viewIndex);
		Engine.Run(1);
		Assert.True(hero.PassDistance > distance);
		// The second message, Overtaking, must show before 300 m.
		while (!box.activeSelf)
		{
			Assert.True(hero.PassDistance < 300f);
			Engine.Frame();
		}
		Assert.Equal("Overtaking", Text(T + "objMsgBox/labelTip1"));
		// Dismissing the last message after 3 s hides the whole tutorial.
		Engine.Run(3);
		tutorial.OnGet();
		Assert.False(Engine.Find(H + "tutorial").activeSelf);
		Assert.Null(Engine.LastException);
	}

	[Fact]
	public void PauseSuspendsTheRaceContinueResumesItSwitchesSetInputAndView()
	{
		TestGame.Start();
		RaceManager race = Race(20);
		WMCar hero = race.racer;
		// While paused, both the distance and the race time stay frozen; Continue lets both run
		// again.
		Click(H + "btnPause");
		Assert.True(Engine.Find(H + "panelPause").activeSelf);
		float distance = hero.PassDistance, time = hero.totalTime;
		Engine.Run(1);
		Assert.Equal(distance, hero.PassDistance);
		Assert.Equal(time, hero.totalTime);
		Click(H + "panelPause/btnContinue");
		Assert.False(Engine.Find(H + "panelPause").activeSelf);
		Engine.Run(1);
		Assert.True(hero.PassDistance > distance + 5f);
		Assert.True(hero.totalTime > time + 0.9f);

		// The input switch stores control way 1, after which touches held at x 100 steer the car
		// more than 1 towards a lower side.
		Click(H + "btnSwitchInput");
		Assert.Equal(1, GameSettings.ControlWay);
		float side = Way(hero).side;
		for (int i = 0; i < 30; i++) Engine.SetTouch(100f, 500f, TouchPhase.Stationary);
		Engine.Run(1);
		Assert.True(Way(hero).side < side - 1f);

		Transform camera = race.carCamera.transform;
		// The first camera sits within 0.5 to 1.5 m of the car; switching the view stores 1 and
		// moves the camera more than 8 m away.
		Assert.InRange(Vector3.Distance(camera.position, hero.transform.position), 0.5f, 1.5f);
		Click(H + "btnCamera");
		Assert.Equal(1, GameSettings.DriveView);
		Assert.True(Vector3.Distance(camera.position, hero.transform.position) > 8f);
		Assert.Null(Engine.LastException);
	}
}
