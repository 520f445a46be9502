using UnityEngine;

/// <summary>
/// Runs a race of the race scene: builds the raceway for RaceGhostManager's level, creates the hero's
/// car and the level's opponents, ranks them every frame, shows the lap banners and, when the hero
/// finishes (or the time of a time-limit race runs out), writes the level's result and rewards and
/// returns to level selection.
/// </summary>
public class RaceManager : MonoBehaviour
{
	public enum RACE_MODE
	{
		FAST_LAP,
		TIME_LIMIT,
		OVERTAKE,
	}

	private const float ROAD_WIDTH = 14f;
	// Seconds the result shows before level selection opens.
	private const float RESULT_TIME = 3f;
	// Metres between the pickup lanes L, M and R.
	private const float LANE = 4f;
	// Metres between the hero and an opponent close ahead of it, and alongside it.
	private const float NEAR = 10f;
	private const float ALONGSIDE = 5f;

	public static RaceManager instance;
	public static LevelConfig levelConfig;

	private static bool isNormal;
	private static bool afterGame;
	public static bool IsNormal { get { return isNormal; } set { isNormal = value; } }
	public static bool AfterGame { get { return afterGame; } set { afterGame = value; } }

	public WMRaceWay raceway;
	public SoundController sound;
	public CarCameraManager carCamera;
	public FinishedUI finishedUI;
	// Racer card marks, by standing.
	public Mesh[] meshPositions;

	// Prefabs the cars copy, loaded from Resources (the scene does not set them).
	[HideInInspector]
	public GameObject hSkidMarks;
	[HideInInspector]
	public GameObject nitroParticle;
	[HideInInspector]
	public GameObject tireParticle;
	[HideInInspector]
	public GameObject particleEatNitro;
	[HideInInspector]
	public GameObject racerCard;

	[HideInInspector]
	public WMCar racer;
	// The hero first, then the opponents.
	private WMCar[] cars;

	private LapFont lapFont;

	private RaceStatus status;
	private GameObject resource;
	// Time checkpoints the hero has passed.
	private int checkPoints;
	public RaceStatus Status { get { return status; } }
	public GameObject Resource { get { return resource; } }
	public int CheckPoints { get { return checkPoints; } }

	void Awake()
	{
		instance = this;
		hSkidMarks = LoadPrefab("Skidmarks");
		nitroParticle = LoadPrefab("NitroParticle");
		tireParticle = LoadPrefab("TireParticle");
		particleEatNitro = LoadPrefab("EatNitro");
		racerCard = LoadPrefab("RacerCard");
	}

	void Start()
	{
		raceway.Build(levelConfig.track.Duration, ROAD_WIDTH, levelConfig.isReverse);
		PlaceTriggers();

		AIInfo[] ais = AIInfoManager.GetAIInfosByLevelId(RaceGhostManager.currentLevelInfo.Id);
		cars = new WMCar[ais.Length + 1];
		racer = cars[0] = CreateCar(0, RaceGhostManager.heroVehicle, false);
		for (int i = 0; i < ais.Length; i++)
		{
			cars[i + 1] = CreateCar(i + 1, new VehicleInfo(ais[i]), true);
		}

		// GameSettings.ControlWay: 0 tilt, 1 buttons
		racer.SetDriver(GameSettings.ControlWay == 1 ? RaceConst.DriverMode.ScreenMode : RaceConst.DriverMode.SensorMode, null);
		carCamera.target = racer.transform;

		lapFont = new LapFont(raceway);
		lapFont.ShowLap(0);
		status = RaceStatus.Racing;
	}

	// Two cars a row on the grid behind the start line.
	private WMCar CreateCar(int id, VehicleInfo info, bool autoDrive)
	{
		float distance = -8f - 7f * (id / 2);
		GameObject obj = CarFacotry.CreateRaceCar(info.carInfo.Alias, raceway.Point(distance, id % 2 == 0 ? -3f : 3f),
			raceway.Facing(distance), info.paintInfo, autoDrive);
		CarFacotry.SetupShadow(obj.transform.GetChild(0), info.carInfo.Id);

		WMCar car = obj.GetComponent<WMCar>();
		car.Setup(id, info, this, autoDrive);
		return car;
	}

	void Update()
	{
		if (Status == RaceStatus.Racing)
		{
			Rank();
			DriveOpponents();

			if (levelConfig.mode == RACE_MODE.TIME_LIMIT && racer.totalTime > levelConfig.timeLimits[2])
			{
				EndRace(LevelMgr.EndStatus.TimeOut);
			}
		}
	}

	// A car's standing is the number of cars it is behind.
	private void Rank()
	{
		foreach (WMCar car in cars)
		{
			int position = 0;
			foreach (WMCar other in cars)
			{
				if (other != car && car.Behind(other))
					position++;
			}
			car.UpdateStanding(position);
		}
	}

	public void OnPassLap(WMCar car)
	{
		if (car != racer)
			((WMCar_AI)car).UpdateN2OCount();
		else if (Status == RaceStatus.Racing)
		{
			lapFont.ShowLap(car.RaceFinished ? levelConfig.circles : car.currentLap);

			if (car.RaceFinished)
			{
				EndRace(LevelMgr.EndStatus.Finish);
			}
		}
	}

	private void EndRace(LevelMgr.EndStatus status)
	{
		this.status = RaceStatus.Finished;
		// The garage offers a recommended car the next time it opens.
		AdController.IsOver = 1;
		Rank();
		racer.OnRaceStoped();

		LevelInfo level = RaceGhostManager.currentLevelInfo;
		int stars = status == LevelMgr.EndStatus.Finish ? Stars(racer.register) : 0;
		if (stars > 0)
		{
			Reward(level, stars, racer.register);
		}
		else
		{
			level.Fail();
		}

		finishedUI.gameObject.SetActive(true);
		finishedUI.Show((int)status);
		Invoke("BackToLevels", RESULT_TIME);
	}

	/// <summary>
	/// The mode's stands, as the loading screen shows them: the three pass times of a time-limit
	/// race, else ranks 1 to 3 (1 and 2 when overtaking) for three down to one star.
	/// </summary>
	private int Stars(RaceRegister hero)
	{
		if (levelConfig.mode == RACE_MODE.TIME_LIMIT)
		{
			for (int i = 0; i < 3; i++)
			{
				if (hero.time <= levelConfig.timeLimits[i])
					return 3 - i;
			}
			return 0;
		}

		int stands = levelConfig.mode == RACE_MODE.OVERTAKE ? 2 : 3;
		return hero.standing < stands ? 3 - hero.standing : 0;
	}

	/// <summary>
	/// Every pass earns the stars' coins and skill points; the first pass adds its own reward (its
	/// skill points only once), a new record its reward.
	/// </summary>
	private void Reward(LevelInfo level, int stars, RaceRegister hero)
	{
		int coin = level.StarRewardCoin[3 - stars];
		int skillPoint = level.StarRewardSkillPoint[3 - stars];

		if (level.UnlockStars == 0)
		{
			coin += level.FirstPassRewardCoin;
			if (!level.IsSkillPointObtained)
			{
				skillPoint += level.FirstPassRewardSkilPoint;
				level.IsSkillPointObtained = true;
				level.IsSkillPointObtainedByPlay = true;
			}
		}

		if (level.RecordTime < 0f || hero.time < level.RecordTime)
		{
			coin += level.RecordRewardCoin;
			skillPoint += level.RecordRewardSkillPoint;
			level.RecordTime = hero.time;
			level.SaveRecord(hero);
		}

		level.UnlockStars = stars;
		if (level.ChapterId < 9 && level.GID > GameSettings.MaxRaceLevelPassed)
			GameSettings.MaxRaceLevelPassed = level.GID;
		GameSettings.AddCountCoin(coin);
		ArchiveInfoManager.SkillPoint += skillPoint;
	}

	private void BackToLevels()
	{
		CarController.entry = (int)CarController.EntryEnum.level;
		SceneConstant.ShowCommonScene(SceneConstant.EnumCommonSceneType.ENUM_OFFLINE);
	}

	private static GameObject LoadPrefab(string name)
	{
		return Resources.Load("Prefab/Race/" + name) as GameObject;
	}

	// The track's nitro pickups in their lanes and its time checkpoints, as triggers.
	private void PlaceTriggers()
	{
		TrackInfo track = levelConfig.track;
		GameObject pickup = LoadPrefab("N2O");
		GameObject checkPoint = LoadPrefab("CheckPoint");
		for (int i = 0; i < track.N2OPoints.Length; i++)
		{
			if (track.N2OPoints[i] > 0)
			{
				foreach (char lane in track.N2OCounts[i])
					Place(pickup, track.N2OPoints[i], ("LMR".IndexOf(lane) - 1) * LANE);
			}
			if (track.TimeCheckPoints[i] > 0)
				Place(checkPoint, track.TimeCheckPoints[i], 0f);
		}
	}

	private void Place(GameObject prefab, float distance, float side)
	{
		Instantiate(prefab, raceway.Point(distance, side), raceway.Facing(distance));
	}

	/// <summary>
	/// Opponents fire their nitro by their rhythm; with the hero close behind, a blocker blocks it
	/// (one that escapes followers gets out of its way instead), a side crasher hits it alongside.
	/// The hero follows the nearest opponent it closes in on until it closes in on another.
	/// </summary>
	private void DriveOpponents()
	{
		WMCar ahead = null;
		for (int i = 1; i < cars.Length; i++)
		{
			WMCar_AI ai = (WMCar_AI)cars[i];
			AIInfo info = ai.register.vehicle.aiInfo;
			float gap = ai.PassDistance - racer.PassDistance;
			ai.AutoN2O();
			if (gap > 0f && gap < NEAR)
			{
				if (ahead == null || ai.PassDistance < ahead.PassDistance)
					ahead = ai;
				if (info.AIBlock == 1 && info.AIUnfollow == 0)
					ai.BlockCar(racer);
			}
			if (info.AICrush == 1 && Mathf.Abs(gap) < ALONGSIDE)
				ai.HitCar(racer);
		}
		if (ahead != null)
			racer.FollowCar(ahead);
	}

	public void EatNitro(GameObject nitro)
	{
		nitro.SetActive(false);
	}

	public void NextCheckPoint()
	{
		checkPoints++;
	}

	public void Suspend()
	{
		Time.timeScale = 0f;
	}

	public void Continue()
	{
		Time.timeScale = 1f;
	}
}
