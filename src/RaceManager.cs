using UnityEngine;

public class RaceManager : MonoBehaviour
{
	public enum RACE_MODE
	{
		FAST_LAP,
		TIME_LIMIT,
		OVERTAKE,
	}

	public static RaceManager instance;
	public static LevelConfig levelConfig;

	public static bool IsNormal { get; set; }
	public static bool AfterGame { get; set; }

	public WMRaceWay raceway;
	public SoundController sound;
	public CarCameraManager carCamera;

	public GameObject hSkidMarks;
	public GameObject nitroParticle;
	public GameObject tireParticle;
	public GameObject particleEatNitro;
	public GameObject racerCard;
	public Mesh[] meshPositions;

	[HideInInspector]
	public WMCar racer;

	public RaceStatus Status { get; private set; }
	public GameObject Resource { get; private set; }

	void Awake()
	{
		instance = this;
	}

	public void OnPassLap(WMCar car)
	{
	}

	public void EatNitro(GameObject nitro)
	{
	}

	public void NextCheckPoint()
	{
	}

	public void Suspend()
	{
	}

	public void Continue()
	{
	}
}
