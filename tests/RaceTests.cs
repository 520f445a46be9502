using System;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;

public class RaceTests
{
	readonly ITestOutputHelper output;
	public RaceTests(ITestOutputHelper o) { output = o; }

	static RaceManager StartRace(int levelId)
	{
		TestGame.Start();
		LevelInfoManager.SetSelectedLevelInfo(levelId);
		LevelInfo level = RaceGhostManager.currentLevelInfo = LevelInfoManager.GetSelectedLevelInfo();
		VehicleInfo hero = new VehicleInfo(true, GameSettings.HeroName, GameSettings.HeroHead, CarInfoManager.GetCurrentCarInfo());
		RaceGhostManager.StartNornalLevel(RaceConfig.GetLevelConfig(level, hero), hero, AIInfoManager.GetAIInfosByLevelId(levelId).Length + 1, true);
		Engine.LoadScene("RaceScene");
		return RaceManager.instance;
	}

	[Fact]
	public void Scratch()
	{
		var sw = System.Diagnostics.Stopwatch.StartNew();
		RaceManager race = StartRace(50);
		foreach (var l in Engine.TakeLog()) output.WriteLine(l);
		for (int i = 0; i < 40 && race.Status == RaceStatus.Racing; i++)
		{
			Engine.Run(5);
			var ai = UnityEngine.Object.FindObjectOfType<WMCar_AI>();
			var wk = race.racer.GetComponent<WMWayKnow>();
			output.WriteLine("ms " + sw.ElapsedMilliseconds + " objs " + UnityEngine.Object.FindObjectsOfType(typeof(Transform)).Length + " marks " + UnityEngine.Object.FindObjectOfType<Skidmarks>().marks.Count);
			output.WriteLine($"{i*5+5}s hero d={race.racer.PassDistance:F0} side={wk.side:F1} lap={race.racer.currentLap} st={race.racer.standing} t={race.racer.totalTime:F1} pos={race.racer.transform.position} ai d={ai.PassDistance:F0} st={ai.standing} status={race.Status} {Application.loadedLevelName}");
		}
		var lvl = RaceGhostManager.currentLevelInfo;
		output.WriteLine($"rec={lvl.RecordTime} stars={lvl.UnlockStars} coin={GameSettings.CountCoin} skill={ArchiveInfoManager.SkillPoint} fail={lvl.FailTimes} exc={Engine.LastException}");
		foreach (var g in Engine.Roots) output.WriteLine("root " + g.name + " " + g.activeSelf);
		output.WriteLine(Engine.Find("Race/HUD/finishedUI/labelStatus")?.GetComponent<UILabel>()?.text);
		output.WriteLine("race elapsed " + sw.ElapsedMilliseconds);
		Engine.Run(4);
		output.WriteLine(Application.loadedLevelName);
		foreach (var l in Engine.TakeLog()) output.WriteLine(l);
		output.WriteLine("elapsed " + sw.ElapsedMilliseconds);
	}
}
