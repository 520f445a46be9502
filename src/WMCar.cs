/*
 * Runs one race car on top of WMH1's physics: lap counting, race timing, nitro boosts and their
 * effects, skidmarks and smoke, racer cards and AI follow links. Setup prepares the car: it stores
 * the race manager and register, builds effects around child objects that OnSetupComponent picked
 * out by name, chooses a driver, and routes lap changes from wayKnow into OnLapChanged, which
 * reports to RaceManager.OnPassLap. CalculateState advances timers and nitro props by
 * Time.deltaTime, or puts back on the road a car that has been airborne too long. Speed boosts and
 * visual effects of nitro are kept as bit flags in two separate integers. WMCar_AI adds
 * rhythm-based automatic nitro firing and forwards contact events to its auto driver.
 */
using System;
using UnityEngine;

public class WMCar : WMH1
{
	public enum CarType
	{
		NONE = -1,
		AI_LOW,
		AI_MID,
		AI_HARD,
	}

	public enum FollowMode
	{
		NONE = 0,
		BEHIND,
		FRONT,
	}

	/// <summary>
	/// Seconds a car may build up in flyTime before CalculateState puts it back at the start point
	/// of its current road segment.
	/// </summary>
	private const float RESET_TIMER = 4f;
	
	protected const int NITRO_COUNT_MAX = 3;
	
	protected const string NAME_Collider = "Collider";
	protected const string NAME_Nitro1 = "Nitro1";
	protected const string NAME_Nitro2 = "Nitro2";
	protected const string NAME_Nitro3 = "Nitro3";
	protected const string NAME_LightF = "LightF";
	protected const string NAME_LightR = "LightR";
	protected const string NAME_Shadow = "Shadow";
	private const string NAME_WheelReal = "W_";
	
	protected static Vector3 leftPosition = new Vector3(-1.2f, 0.5f, 1f);
	protected static Vector3 rightPosition = new Vector3(1.2f, 0.5f, 1f);
	
	/// <summary>
	/// Added to each LightR child's local position when it is registered: 0.1 up and 0.15 back
	/// along the local axes.
	/// </summary>
	private static readonly Vector3 blackLightsPositionAdjust = new Vector3(0f, 0.1f, -0.15f);

	public Transform viewPoint;
	public CarType carType = CarType.NONE;
	public bool IsBlackLightOn;
	
	// no Editor set(not public)
	[HideInInspector]
	public SoundController sound;
	
	[HideInInspector]
	public Skidmarks skidmarks;

	[HideInInspector]
	public ParticleEmitter skidSmoke;
	
	[HideInInspector]
	public Transform[] nitroTransforms = new Transform[NITRO_COUNT_MAX];
	[HideInInspector]
	public GameObject[] nitroEmitters = new GameObject[NITRO_COUNT_MAX];
	[HideInInspector]
	public GameObject[] tireEmitters = new GameObject[NITRO_COUNT_MAX];
	[HideInInspector]
	public NitroFire[] scriptNitroFile;
	
	[HideInInspector]
	public Material[] nitroMaterials;
	
	/// <summary>
	/// Rear lights gathered in OnSetupComponent; blackLightsCount is the number of filled slots,
	/// and TurnOnBlackLights only loops over that many.
	/// </summary>
	protected GameObject[] blackLights = new GameObject[6];
	private int blackLightsCount;
	protected Transform shadowTransform;
	
	public int carId;
	public RaceRegister register;
	protected RaceManager raceMgr;
	protected bool isRaceFinished;
	public int currentLap;
	public float[] timeRecords = new float[3];
	public float totalTime;
	public int standing;
	
	[HideInInspector]
	public Transform mapIndicator;
	
	[HideInInspector]
	public Prop_Nitro stockNitro;
	[HideInInspector]
	public Prop_Nitro tempNitro;
	[HideInInspector]
	public Prop_NitroDrift driftNitro;
	
	[HideInInspector]
	public int carGid;
	[HideInInspector]
	public int carPaint;
	[HideInInspector]
	public string playerName;
	
	/// <summary>
	/// blackTrail holds empty anchor objects placed at each rear light for AI cars or non-normal
	/// races; SetTrailRenderer later hangs a trail prefab under each anchor and stores its renderer
	/// at the same index.
	/// </summary>
	private int blackTrailCount;
	private GameObject[] blackTrail = new GameObject[6];
	private TrailRenderer[] blackTrailRenderer = new TrailRenderer[6];
	
	// Self Data
	private Transform racerCard;
	private MeshFilter positionMat;
	private GameObject ringsEmiiter;
	private FollowMode followMode;
	private WMCar followCar;
	
	/// <summary>
	/// Bit flags of active speed boosts, changed by PowerNitro and PowerOffNitro;
	/// currentEffectNitros is the matching set for visual effects. Flags 2 and 4 together give 6.
	/// </summary>
	private int currentPowerNitros;
	public int currentEffectNitros;
	
	/// <summary>
	/// Seconds built up per wheel since that wheel's last skidmark, indexed by the wheelCount
	/// passed to OnWheelGrounded.
	/// </summary>
	protected float[] skidmarkTime = new float[4];
	
	public bool RaceFinished
	{
		get { return isRaceFinished; }	
	}
	
	public float PassDistance
	{
		get { return wayKnow.passDistance; }
	}
	
	public int LapDistance
	{
		// The cast drops the fraction, so 123.9 becomes 123.
		get { return (int) wayKnow.lapDistance; }
	}
	
	#region READY_TO_RACE

	/// <summary>
	/// Set up when check lap try to get inforamtion to swtich lap state.
	/// </summary>
	/// <param name='lap'>
	/// Lap.
	/// </param>
	private void OnLapChanged(int lap)
	{	
		// Prevent continous change from lap:3 to lap:4
		if (!this.isRaceFinished)
		{
			// With circles = 3, laps 0, 1 and 2 become currentLap and lap 3 finishes the race.
			// currentLap never takes the finishing value, so it stays below circles while
			// CalculateState adds into timeRecords[currentLap].
			if (lap >= RaceManager.levelConfig.circles)
			{
				// Set this car as finished standing car when race finished.
				this.isRaceFinished = true;
				OnNewLap(true);
				
				// Outside normal mode a finished car leaves the scene and the minimap; in normal
				// mode it stays active.
				if (!RaceManager.IsNormal)
				{
					this.gameObject.SetActive(false);
					this.mapIndicator.gameObject.SetActive(false);
				}
			}
			else 
			{
				this.currentLap = lap;
				OnNewLap(false);
			}
		}
	}
	
	/// <summary>
	/// Notification of passing a lap. Call RaceManager's OnPassLap;
	/// </summary>
	protected virtual void OnNewLap(bool finished)
	{
		this.raceMgr.OnPassLap(this);
	}
	
	/// <summary>
	/// Race finished or needs reload the race
	/// Diabled control
	/// Reset Drift Emitter
	/// </summary>
	public virtual void OnKickout()
	{
		// Just for AI
		if (autoDrive)
		{
			// Disabling the component stops Unity's per-frame messages to it; Restart turns
			// gravity back on but leaves enabled as it is.
			base.enabled = false;
			
			// Move the car to underground which is not visable by player camera to make kickout effect
			this.carTransform.position = carTransform.position + new Vector3(0f, -100f, 0f);
			this.carRigidbody.useGravity = false;
			
			base.CoolDown();
		}
		
		this.mapIndicator.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Raises the race stoped event. Solid race register results.
	/// </summary>
	public virtual void OnRaceStoped()
	{
		register.UpdateResult(this);
		// Setting the flag also stops CalculateState from adding to the lap and total timers.
		isRaceFinished = true;
	}
	#endregion
	

	#region RACING METHODS
	
	protected override void CalculateState ()
	{
		base.CalculateState ();

		// After more than RESET_TIMER seconds airborne the timer is zeroed and the car is put back
		// on the road; that pass skips timing and nitro updates.
		if (flyTime > RESET_TIMER)
		{
			this.flyTime = 0;
			this.RepositionCar();
		}
		else
		{
			// Frame of every racing car state process
			float deltaTime = Time.deltaTime;
			
			if (!this.isRaceFinished)
			{
				// Only unfinished cars gain time, so totalTime is frozen at the finish and Behind
				// can compare finish times.
				this.timeRecords[this.currentLap] += deltaTime;
				this.totalTime += deltaTime;
			}

			// CreateNitroProp always creates stockNitro and tempNitro during Setup, so they are
			// not checked; driftNitro is null for AI cars.
			this.stockNitro.UpdateStatus(deltaTime);
			this.tempNitro.UpdateStatus(deltaTime);
			
			if (this.driftNitro != null)
				this.driftNitro.UpdateStatus(deltaTime);
			
			// Turns the card toward the active environment camera on each state update.
			if (this.racerCard != null)
				racerCard.LookAt(RaceGhostManager.envCameraManager.GetCurrentCamera().transform);
		}
	}
	
	/// <summary>
	/// Resets the car to start position of a road.
	/// </summary>
	private void RepositionCar()
	{
		// Reset our state values before continuing.
		base.CoolDown();
		
		// Catch position info where to start a race and reset the race car keep same direction with road.
		Transform startPoint = this.wayKnow.current.StartPoint;
		// The facing is startPoint.forward multiplied by racingReverse, and the car is moved from
		// the start point by half the road width against startPoint.right; a road width of 10
		// gives 5 units.
		this.carTransform.rotation = Quaternion.LookRotation(startPoint.forward * wayKnow.raceWay.racingReverse);
		this.carTransform.position = startPoint.position - startPoint.right * wayKnow.raceWay.RoadWidth * 0.5f;
	}
	#endregion readyToRace
	
	#region SETUP
	
	/// <summary>
	/// Setup the car with its vehicle info for a race.
	/// </summary>
	public virtual void Setup(int id, VehicleInfo info, RaceManager raceMgr, bool autoDrive)
	{
		this.carId = id;
		
		this.carPaint = info.paintInfo.Id;
		this.carGid = info.carInfo.GID;
		this.playerName = info.namePlayer;
		
		// But not for AI
		info.engineData.AdjustSpeedByGlobalRatio(autoDrive);
		
		this.SetEngineData((WMEngineData)info.engineData);
		
		// autoDrive and raceMgr must be assigned before CreateVisualObjects, because nitro setup,
		// prop creation and the racer card read them, and register must exist before
		// SetupRacerCard reads register.vehicle.
		this.autoDrive = autoDrive;
		this.raceMgr = raceMgr;
		this.register = new RaceRegister(info, 0);
		
		// Create vehicle prop system.(nitro, skid smoke...)
		CreateVisualObjects();

		if (!autoDrive)
		{
			SetupSound();
		}
		else
		{
			// Select an auto driver way point follow script.
			SetDriver(RaceConst.DriverMode.AutoMode, null);
		}
		
		// Lap changes from wayKnow go through OnLapChanged, which handles finishing and the
		// RaceManager lap notice.
		wayKnow.SetLapChangedCallback(OnLapChanged);
	
		if (autoDrive || !RaceManager.IsNormal)
		{
			// Trails can only be built after CreateVisualObjects, whose component setup filled
			// blackTrail for these same cars.
			SetTrailRenderer();
		}
	}
	#endregion

	#region TrailRenderer
	
	protected void SetTrailRenderer()
	{
		// Only slots filled by OnSetupComponent are visited; each trail is named after the rear
		// light at the same index and starts disabled until a drift begins.
		for (int i = 0; i < this.blackTrailCount; i++)
		{
			if (this.blackTrail[i] != null )
			{
		        GameObject tm =  Resources.Load("Prefab/Vehicles/Trail") as GameObject;
                GameObject trail = GameObject.Instantiate(tm) as GameObject;
				trail.name = this.blackLights[i].name + " Trail Renderer";
				this.blackTrailRenderer[i] = trail.GetComponentInChildren<TrailRenderer>();
				this.blackTrailRenderer[i].enabled = false;
					
				trail.transform.parent = this.blackTrail[i].transform;
				trail.transform.localPosition = Vector3.zero;
				trail.transform.localEulerAngles = Vector3.zero;
				trail.transform.localScale = Vector3.one;
			}
		}
	}
	
	protected void TurnOnBlackTrail(bool on)
	{
		// A player car in normal mode never got trail anchors, so it returns early; the same
		// condition gates anchor creation in OnSetupComponent.
		if (!autoDrive && RaceManager.IsNormal)
		{
			return;
		}
		
		for (int i = 0; i < this.blackTrailCount; i++)
		{
			if (this.blackTrailRenderer[i] != null)
			{
				this.blackTrailRenderer[i].enabled = on;
			}
		}
	}
	
	protected override void OnCrashRoad()
	{
		register.TotalCrashRoadCount++;
	}
	
	protected override void OnDriftStart ()
	{
		base.OnDriftStart ();
		this.TurnOnBlackTrail(true);
	}
	
	protected override void OnDriftStop ()
	{
		base.OnDriftStop ();
		this.TurnOnBlackTrail(false);
	}
	
	// Driver mode can be change in special cases
	public void SetDriver(RaceConst.DriverMode mode, PE_IUserInput userInput)
	{
		// Screen and sensor modes keep an existing driver of the same type, so userInput is only
		// used when a new one is built; every other mode creates a fresh DriverAuto on each call.
		switch(mode)
		{
			case RaceConst.DriverMode.ScreenMode:
				if (carDriver == null || !(carDriver is DriverScreen))
					carDriver = new DriverScreen(this, wayKnow, userInput);
				break;
			case RaceConst.DriverMode.SensorMode:
				if (carDriver == null || !(carDriver is DriverSensor))
					carDriver = new DriverSensor(this, wayKnow, userInput);
				break;
			default:
				carDriver = new DriverAuto(this, wayKnow, userInput);
				break;
		}
	}
	
	/// <summary>
	/// Restart the race
	/// </summary>
	public virtual void Restart(Vector3 position, Quaternion rotation)
	{
		// Gravity is restored because OnKickout switches it off for AI cars; Reset then clears
		// race and nitro state before the car is placed.
		this.carRigidbody.useGravity = true;
		this.Reset();
		this.carTransform.position = position;
		this.carTransform.rotation = rotation;
		
		if (mapIndicator != null)
		{
			this.mapIndicator.gameObject.SetActive(true);
		}
	}
	
	/// <summary>
	/// Only reset physical status( not contain race system status)
	/// </summary>
	public void _Reset()
	{
		base.Reset();
	}
	
	public override void Reset()
	{
		// Reset physcial things first
		base.Reset();
		
		if (carDriver != null)
			carDriver.Reset();
		
		this.isRaceFinished = false;
		this.currentLap = 0;
		this.standing = 0;
		
		this.totalTime = 0f;
		// Clears all three lap slots of timeRecords.
		for (int i = 0; i < 3; i++)
		{
			this.timeRecords[i] = 0;
		}
		
		if (this.racerCard != null)
		{
			this.racerCard.localEulerAngles = Vector3.zero;
		}
		
		if (this.mapIndicator != null)
		{
			this.mapIndicator.gameObject.SetActive(true);
		}
		
		if (register != null)
		{
			register.Reset();	
		}
		
		// stockNitro and tempNitro are created together in CreateNitroProp, so one null check
		// covers both.
		if (this.stockNitro != null)
		{
			this.stockNitro.Reset();
			this.tempNitro.Reset();
		}
		
		if (this.driftNitro != null)
		{
			this.driftNitro.Reset();
		}
	}
	#endregion
	
	#region VISUAL_OBJECT
	
	protected override void OnSetupComponent (Transform comp)
	{
		// Children are matched by name: Nitro1 to Nitro3 and Shadow exactly, the light and W_
		// wheel prefixes by StartsWith, and anything else goes to WMH1. Front lights and W_ wheel
		// models are destroyed.
		string compName = comp.name;
		if (compName.Equals(NAME_Nitro1))
		{
			this.nitroTransforms[0] = comp;
        }
		else if (compName.Equals(NAME_Nitro2))
		{
			this.nitroTransforms[1] = comp;
        }
		else if (compName.Equals(NAME_Nitro3))
		{
			this.nitroTransforms[2] = comp;
		}
		else if (compName.Equals(NAME_Shadow))
		{
			this.shadowTransform = comp;
		}
		else if (compName.StartsWith(NAME_LightF))
		{
			DestroyImmediate(comp.gameObject);
		}
		else if (compName.StartsWith(NAME_LightR))
		{
			// Rear lights are stored hidden and shifted before the early return, so player cars in
			// normal mode keep the lights but get no trail anchor.
			this.blackLights[this.blackLightsCount++] = comp.gameObject;
			comp.gameObject.SetActive(false);
			comp.localPosition += blackLightsPositionAdjust;
			
			if (!autoDrive && RaceManager.IsNormal)
			{
				return;
			}
			
			// The anchor copies the light's adjusted local transform under the same parent, so the
			// trail sits exactly at the light.
			this.blackTrail[this.blackTrailCount] = new GameObject();
			this.blackTrail[this.blackTrailCount].transform.parent = comp.gameObject.transform.parent;
			this.blackTrail[this.blackTrailCount].transform.localPosition = comp.gameObject.transform.localPosition;
		    this.blackTrail[this.blackTrailCount].transform.localScale = comp.gameObject.transform.localScale;
		    this.blackTrail[this.blackTrailCount].transform.localEulerAngles = comp.gameObject.transform.localEulerAngles;		
			this.blackTrailCount++;
		}
		else if (compName.StartsWith(NAME_WheelReal))
		{
			Destroy(comp.gameObject);
		}
		else
		{
			base.OnSetupComponent (comp);
		}
	}

	public void SetupSound()
	{
		// The sound controller belongs to the race manager and is shared; sound stays null without
		// it, and later calls check for that.
		if (raceMgr.sound != null)
		{
			this.raceMgr.sound.Setup(raceMgr.Resource, this);
		
			this.sound = this.raceMgr.sound;
		}
	}
	
	/// <summary>
	/// Get raceCard texture from raceway manager and display user information.
	/// </summary>
	protected void SetupRacerCard(bool autoDrive)
	{
		// A card is built only when the argument matches this car's autoDrive; CreateVisualObjects
		// passes true, so only AI cars get one.
		if (this.autoDrive.Equals(autoDrive))
		{
			GameObject obj = GameObject.Instantiate(raceMgr.racerCard) as GameObject;
			this.racerCard = obj.transform;
			this.racerCard.parent = this.carBody.parent;
			this.racerCard.localPosition = Vector3.up * 2f;
			this.racerCard.localScale = Vector3.one * 0.9f;
			this.racerCard.localEulerAngles = Vector3.zero;
			
			this.positionMat = obj.GetComponent<MeshFilter>();
		
			UILabel label = racerCard.GetChild(0).gameObject.GetComponent<UILabel>();
			
			// Not only normal mode display player name
			if (RaceManager.IsNormal 
				|| (!RaceManager.IsNormal && RaceManager.AfterGame))
			{
				// In normal mode or after a non-normal game an AI card shows its role's ColorName;
				// during a non-normal game every card shows namePlayer.
				if (autoDrive)
				{
					label.text = this.register.vehicle.aiInfo.RoleInfo.ColorName;
				}
				else
				{
					label.text = this.register.vehicle.namePlayer;
				}
			}
			else
			{
				label.text = this.register.vehicle.namePlayer;
			}
		}
	}
	
	/// <summary>
	/// GUI will call to update standing
	/// </summary>
	public void UpdateStanding(int position)
	{
		this.standing = position;
		
		if (this.positionMat != null)
		{
			// position is used directly as an index into raceMgr.meshPositions, so it must lie
			// inside that array; the mesh only changes for cars with a racer card.
			this.positionMat.mesh = raceMgr.meshPositions[position];	
		}
	}
	
	/// <summary>
	/// Creates the visual objects.
	/// </summary>
	protected virtual void CreateVisualObjects()
	{
		SetupSkidmarks();
		
		SetupNitro();
		
		SetupRacerCard(true);
		
		SetupEatNitro();
	}
	
	public bool Behind(WMCar other)
	{
		// A finished car is never behind an unfinished one; two finished cars compare totalTime,
		// the slower being behind, and two unfinished cars compare passDistance, the shorter being
		// behind. Equal values return false both ways.
		if (this.isRaceFinished)
		{
			if (other.isRaceFinished)
			{
				return this.totalTime > other.totalTime;
			}
			else
			{
				return false;
			}
		}
		else
		{
			if (other.isRaceFinished)
			{
				return true;
			}
			else
			{
				return this.wayKnow.passDistance < other.wayKnow.passDistance;
			}
		}
	}
	
    protected void SetupSkidmarks()
    {
       	// Share new skidmarks.
		GameObject s = GameObject.Find("Skidmarks(Clone)");
		if (s == null)
			s = GameObject.Instantiate(raceMgr.hSkidMarks) as GameObject;
		
		this.skidmarks = s.GetComponent<Skidmarks>();
		
		this.skidSmoke = s.GetComponentInChildren<ParticleEmitter>();
	}
	
    protected override void OnWheelGrounded (Wheel w, int wheelCount, ref WheelHit wh)
    {
		// Without skidmarks, a drift or ground contact, lastSkidmark is set to -1 so the next mark
		// starts a new strip, and skid sound stops.
		if (this.skidmarks == null || (!this.driftState || !this.isGrounded))
		{
			w.lastSkidmark = -1;
			if (sound != null)
			{
				sound.PlaySkid(false, 0);
			}
		}
		else
		{
			// Marks are spaced per wheel to about one per 0.02 seconds of built-up frame time,
			// except that a wheel starting a new strip (lastSkidmark -1) emits at once.
			if (skidmarkTime[wheelCount] < 0.02f && w.lastSkidmark != -1)
			{
				skidmarkTime[wheelCount] += Time.deltaTime;
			}
			else
			{
				// delay is half the built-up time, or half deltaTime when nothing was built up; it
				// moves the mark forward along the velocity. At 0.03 s and a speed of 20 that is
				// 0.015 * 20 = 0.3 units.
				float delay = skidmarkTime[wheelCount] == 0 ? Time.deltaTime : skidmarkTime[wheelCount];
				delay = delay * .5f;
				skidmarkTime[wheelCount] = 0;
				
				Vector3 localEuler = bodyTransform.localEulerAngles;
				float turnAngle = localEuler.y;
				// Folds the body yaw into 0 to 180 degrees, so 350 becomes 10; turnAngle * 0.1
				// then scales smoke size (clamped to 0.8..1), mark intensity and skid volume.
				if(turnAngle > 180)
				{
					turnAngle = 360 - turnAngle;
				}
				
				Vector3 relVelocity = base.transform.TransformDirection(skidSmoke.localVelocity) + skidSmoke.worldVelocity;
				
				// Player wheels that continue a strip spread smoke between the last emission point
				// and now; AI wheels and new strips emit a single particle at the steer column.
				if (!autoDrive && w.lastSkidmark != -1)
				{
					//Emit skid smoke. Important: may divide into 2 parts - one for emitting, the other for updating and putting it into container.
					float emissionAmount = UnityEngine.Random.Range(skidSmoke.minEmission, skidSmoke.maxEmission);
					float particlesToEmitSinceLastFrame = (w.lastEmitTime * emissionAmount);
					float currentParticlesToEmit = (Time.time * emissionAmount);
					// With emissionAmount 40, lastEmitTime 1.0 and Time.time 1.05 the ceilings are
					// 40 and 42, so the difference is 2 and the inclusive loop emits 3 particles
					// at ratios 0, 0.5 and 1 between the old and new positions.
					int differenceParticleToEmit = Mathf.CeilToInt(currentParticlesToEmit) - Mathf.CeilToInt(particlesToEmitSinceLastFrame);
					
					int particleCountToEmitSinceLastFrame = Mathf.CeilToInt(particlesToEmitSinceLastFrame);
					for (int i = 0; i <= differenceParticleToEmit; i ++)
					{
					    float ratio = Mathf.InverseLerp(particlesToEmitSinceLastFrame, currentParticlesToEmit, particleCountToEmitSinceLastFrame + i);
						skidSmoke.Emit(Vector3.Lerp(w.lastEmitPosition, w.steerColumn.position, ratio) + new Vector3(UnityEngine.Random.Range(-0.1f, 0.1f), UnityEngine.Random.Range(-0.1f, 0.1f), UnityEngine.Random.Range(-0.1f, 0.1f)), relVelocity + w.wheelVelo * 0.05f, UnityEngine.Random.Range(skidSmoke.minSize, skidSmoke.maxSize) * Mathf.Clamp(turnAngle * 0.1f, 0.8f, 1), UnityEngine.Random.Range(skidSmoke.minEnergy, skidSmoke.maxEnergy), Color.white);
					}
				}
				else
				{
					skidSmoke.Emit(w.steerColumn.position + new Vector3(UnityEngine.Random.Range(-0.1f, 0.1f), UnityEngine.Random.Range(-0.1f, 0.1f), UnityEngine.Random.Range(-0.1f, 0.1f)), relVelocity + w.wheelVelo * 0.05f,
							UnityEngine.Random.Range(skidSmoke.minSize, skidSmoke.maxSize) * Mathf.Clamp(turnAngle * 0.1f, 0.8f, 1), UnityEngine.Random.Range(skidSmoke.minEnergy, skidSmoke.maxEnergy), Color.white);	
				}
				
				// The next interpolated burst measures from this position and time.
				w.lastEmitPosition = wh.point;
				w.lastEmitTime = Time.time;
				
				// Add skidmarks
				w.lastSkidmark = this.skidmarks.AddSkidMark(wh.point + this.rigidbody.velocity * delay, wh.normal, turnAngle * 0.1f, w.lastSkidmark);
				
				if (sound != null)
				{
					sound.PlaySkid(true, Mathf.Clamp01(turnAngle * 0.1f));
				}
			}
		}
    }
    #endregion

	#region NITROS
	/// <summary>
	/// Create nitro prop, for current usage just create and init a 3 second stockNitro.
	/// </summary>
	protected virtual void CreateNitroProp()
	{
		// Create normal vehicle stock nitro and temp nitro
		if (!this.autoDrive)
		{
			// Player cars get a Prop_Nitro and AI cars a Prop_NitroAI with the same arguments;
			// tempNitro is the prop that a nitro pickup refreshes and fires in OnTriggerEnter.
			stockNitro = new Prop_Nitro(this, 10, 5, 5, 5, 2);
		}
		else
		{
			stockNitro = new Prop_NitroAI(this, 10, 5, 5, 5, 2);
		}

		// Temp nitro is not able to refill.
		tempNitro = new Prop_Nitro(this, 0, 3, 0, 0, 1);
		
		// Only direction driver has a drift nitro prop for drift gameplay(Racing not share it)
		if (!autoDrive)
		{
			driftNitro = new Prop_NitroDrift(this, 1, 3, 0, 0, 4);
		}
		else
		{
			// With no drift prop on AI cars, CalculateState, Reset and StopNitro test driftNitro
			// for null.
			driftNitro = null;
		}
	}
	
	protected void SetupNitro()
	{
		int count = this.nitroTransforms.Length;
		
		this.scriptNitroFile = new NitroFire[count];
		
		for (int i = 0; i < count; i++)
		{
			if (nitroTransforms[i] != null)
			{
				// Create tail particles
				// solve nitro rotation orientation
				this.nitroTransforms[i].localEulerAngles = new Vector3(0, 180, 0);
				
				GameObject e = GameObject.Instantiate(raceMgr.nitroParticle, this.nitroTransforms[i].position, this.nitroTransforms[i].rotation) as GameObject;
				e.transform.parent = this.nitroTransforms[i];
				e.transform.localPosition = Vector3.zero;
				this.nitroEmitters[i] = e;
				
				Transform eParticle = e.transform.GetChild(0);
				this.scriptNitroFile[i] = eParticle.gameObject.GetComponent<NitroFire> ();

				// Create tire fire particles for directive driver only.	
				if (!autoDrive)
				{
					// Tire fire for player cars is spawned at the third wheel's steer column but
					// moved under the nitro mount at zero local position and rotation.
					Transform steer = this.wheels[2].steerColumn;
					e = GameObject.Instantiate(raceMgr.tireParticle, steer.position, Quaternion.Inverse(steer.rotation)) as GameObject;
				    e.transform.parent = this.nitroTransforms[i];
				    e.transform.localPosition = Vector3.zero;
				    e.transform.localEulerAngles = Vector3.zero;	
				    this.tireEmitters[i] = e;
				}
				else
				{
					// AI should change some effects status
					this.scriptNitroFile[i].alphaTime = 6;
					Vector3 s = eParticle.localScale;
					s.z = 0.3f;
					eParticle.localScale = s;
				}	
			}
		}
		
		// The props are created last, once the emitters exist.
		CreateNitroProp();
	}
	
	/// <summary>
	/// Set cameras status and car nitro status that car start fastly.
	/// </summary>
	private void SetPowerNitro(int nitroID)
	{
		currentPowerNitros |= nitroID;
	}
	
	private void ClearPowerNitro(int nitroID)
	{
		// Removes the flag: with flags 6 and nitroID 2, 6 & ~2 leaves 4.
		currentPowerNitros &= ~nitroID;
	}
	
	public bool IsPowerNtroActived(int nitroID)
	{
		// True when any bit of nitroID is set, so a combined mask such as 6 matches if either flag
		// is active.
		return (currentPowerNitros & nitroID) > 0;
	}
	
	public void PowerNitro(int nitroID)
	{
		// Each flag powers up once; calling again while it is active does nothing.
		if (!IsPowerNtroActived(nitroID))
		{
			carNitro = true;
			
			SetPowerNitro(nitroID);
			
			UpdateNitroPower();
		}
	}
	
	private void UpdateNitroPower()
	{
		// With flag 2 or 4 active the boost comes from the player's N2OAddon, or 50 for an auto
		// driver; otherwise a fixed 20. The value is divided by GLOBAL_SPEED_RATIO_DIV and
		// multiplied by 0.2777778: addon 50 with a ratio of 1 adds 13.89 to topSpeedMS and gives
		// acceleration 13.89 / 3 = 4.63; the fixed case gives 5.56 and 5.56 / 2 = 2.78.
		if (IsPowerNtroActived(2) || IsPowerNtroActived(4))
		{
			float addon = !IsAutoDriver ? ArchiveInfoManager.GetCurrentArchivement().N2OAddon : 50f;
			float speedAddon = addon/ RaceConst.GLOBAL_SPEED_RATIO_DIV * 0.2777778f;
			
			topSpeedMSLimited = topSpeedMS + speedAddon;
			nitroAccel = speedAddon / 3f;
		}
		else
		{
			float tempSpeed = 20f / RaceConst.GLOBAL_SPEED_RATIO_DIV * 0.2777778f;
			topSpeedMSLimited = topSpeedMS + tempSpeed;
			nitroAccel = tempSpeed / 2;
		}
	}
	
	public void PowerOffNitro(int nitroID)
	{
		if (IsPowerNtroActived(nitroID))
		{
			ClearPowerNitro(nitroID);
			// If other flags remain the boost is recomputed for them; otherwise carNitro is
			// cleared.
			if (this.currentPowerNitros > 0)
			{
				UpdateNitroPower();
			}
			else
			{
				carNitro = false;
			}
		}
	}
	
	private void SetEffectNitro(int nitroID)
	{
		currentEffectNitros |= nitroID;
	}
	
	private void ClearEffectNitro(int nitroID)
	{
		currentEffectNitros &= ~nitroID;
	}
	
	protected void ShowNitroEffect(bool fire)
	{
		if (this.nitroEmitters != null)
		{
			for (int i = 0; i < this.nitroEmitters.Length; i++)
			{
				if (this.nitroEmitters[i] != null)
				{
					nitroEmitters[i].SetActive(fire);
					
					if (fire)
					{
						// The flame script receives the whole current effect mask, not just the
						// new flag.
						this.scriptNitroFile[i].SetCurrentActiveNitros(currentEffectNitros, autoDrive);
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Fire nitro.(Car
	/// </summary>
	public virtual void FireNitro(int nitroID)
	{	
		// Every call is counted, even when the flag was already set.
		register.TotalN2OFireCount++;
		SetEffectNitro(nitroID);
		
		ShowNitroEffect(true);
		
		OnFireNitro(nitroID, true);
	}
	
	/// <summary>
	/// Stop nitro.
	/// </summary>
	public virtual void StopNitro(int nitroID)
	{
		ClearEffectNitro(nitroID);
		
		// Flames stay visible while any effect flag remains, or when flag 2 stops while the drift
		// prop can still fire; otherwise they are hidden.
		ShowNitroEffect(currentEffectNitros > 0 ? true : driftNitro != null && nitroID == 2 && driftNitro.CouldFire());
		
		OnFireNitro(nitroID, false);
	}
	
	protected void TireFireStart()
	{
		// At the fastest quality setting tire fire is skipped, and so is the camera notice on
		// stop.
		if (!QualityManager.IsFastest())
		{
			for (int i = 0; i < this.tireEmitters.Length; i++)
			{
				if (this.tireEmitters[i] != null)
				{
					this.tireEmitters[i].SetActive(true);
				}
			}
		}
	}
	
	protected void TireFireStop()
	{
		if (!QualityManager.IsFastest())
		{
			for (int i = 0; i < this.tireEmitters.Length; i++)
			{
				if (this.tireEmitters[i] != null)
				{
					this.tireEmitters[i].SetActive(false);
				}
			}
			
			raceMgr.carCamera.OnHeroNitroFired(false);
		}
	}
	
	protected virtual void OnFireNitro(int id, bool fired)
	{
	}
	#endregion nitros
	
	public void TurnOnBlackLights(bool on)
	{
		this.IsBlackLightOn = on;
		// The flag records the requested state even when no rear lights were registered.
		for (int i = 0; i < this.blackLightsCount; i++)
		{
			if (this.blackLights[i] != null)
			{
				this.blackLights[i].SetActive(on);
			}
		}
	}
	
	public void DestroyRacerCard()
	{
		this.wayKnow.enabled = false;
		// Also disables wayKnow; racerCard is not checked, so this needs a car that got a card in
		// SetupRacerCard.
		this.racerCard.gameObject.SetActive(false);
	}
	
	public void HideRaceCard(bool hide)
	{
		if (this.racerCard != null)
		{
			this.racerCard.gameObject.SetActive(!hide);
		}
	}
	
	#region EAT_NITRO
	
	private void OnTriggerEnter(Collider other)
	{
		// Pickups and checkpoints are ignored once the car has finished.
		if (!isRaceFinished)
		{
			switch (other.gameObject.layer)
			{
			case 12: 
				// NitroMesh
				if (sound != null)
				{
					sound.PlayToolSound(SoundController.SoundType.AUDIO_EATN2O);
				}
				
				PlayNitroEatParticle(other.transform);
				
				raceMgr.EatNitro(other.gameObject);
				
				// A pickup calls Refresh(1) on the temp prop and fires it at once, apart from the
				// stock nitro.
				tempNitro.Refresh(1);
				tempNitro.FireProp();
				break;
			case 13: 
				// Trigger
				if (!this.autoDrive)
				{	
					// Only the player car advances the race manager's checkpoint.
					raceMgr.NextCheckPoint();
				}
				break;
			}
		}
	}

	#endregion EAT_NITRO
	
	#region VisualEff
	
	protected void SetupEatNitro()
	{
		// One ring emitter per car, parented to the body and hidden until a pickup.
		this.ringsEmiiter = GameObject.Instantiate(raceMgr.particleEatNitro) as GameObject;
		this.ringsEmiiter.transform.parent = this.bodyTransform;
		this.ringsEmiiter.SetActive(false);

	}
	
	public void PlayNitroEatParticle(Transform t)
	{

		if(this.ringsEmiiter != null)
		{

		
			Vector3 pos = t.position;
			pos.y += 0.7f;
			this.ringsEmiiter.transform.position = pos;
			this.ringsEmiiter.SetActive(true);
			
			// Invoke looks the method up by this name string, so renaming StopNitroEatParticle
			// stops the hide after 0.5 seconds.
			Invoke("StopNitroEatParticle", 0.5f);
		}
	}

	public void StopNitroEatParticle()
	{
		if (this.ringsEmiiter != null)
		{
			this.ringsEmiiter.SetActive(false);
		}
	}
	#endregion
	
	#region AI
	
	public void FollowCar(WMCar other)
	{
		// Links run both ways: the old target is released through OnBeFollowed(null), this car
		// becomes BEHIND, and the new target becomes FRONT with its followCar set to this car.
		// Passing the current target again does nothing.
		if (other != this.followCar)
		{
			if (this.followCar != null)
			{
				this.followCar.OnBeFollowed(null);
			}
			
			this.followCar = other;
			if (other != null)
			{
				OnFollowChanged(FollowMode.BEHIND);
				other.OnBeFollowed(this);
			}
			else
			{
				OnFollowChanged(FollowMode.NONE);
			}
		}
	}
	
	protected virtual void OnFollowChanged(FollowMode mode)
	{
		this.followMode = mode;
	}
	
	protected virtual void OnBeFollowed(WMCar other)
	{
		// Overwrites followCar, so a car that is both following and being followed keeps only the
		// latest link.
		this.followCar = other;
		if (other != null)
		{
			this.followMode = FollowMode.FRONT;
		}
		else
		{
			this.followMode = FollowMode.NONE;
		}
	}
	
	public virtual void HitCar(WMCar other)
	{
		
	}
	
	public virtual void BlockCar(WMCar other)
	{
		
	}
	
	public virtual void AutoN2O() {}
	
	#endregion
	
	protected override void RotateTireGraphic(Transform tireGraphic, Vector3 relativeVelocity)
	{
        // speedRatio is carSpeedKM over topSpeed. Up to 0.8 the tire turns speedRatio * 112.5
        // degrees per call, so 0.4 gives 45 and 0.8 gives 90; above that it turns by -(speedRatio
        // * 90 + 60), so 0.9 gives -141.
        float speedRatio = carSpeedKM / topSpeed;
		if (speedRatio <= 0.8f)
		{
			// Rotate tire model when car speed = [0, 80% topSpeed]
			tireGraphic.Rotate(speedRatio * 90f / 0.8f, 0f, 0f);
		}
		else
		{
			// When reach 80% topspeed rotate back 60 degree, then continue
			tireGraphic.Rotate(- speedRatio * 90f - 60f, 0f, 0f);
		}
	}
    
    protected override void SteerTireGraphic(Transform steerColumn, float degree)
    {
		// Only the local y angle is replaced; x and z are kept.
		Vector3 angle = steerColumn.localEulerAngles;
		angle.y = degree;
		steerColumn.localEulerAngles = angle;
    }
}

public class WMCar_AI : WMCar
{
	public enum RhythmType : int
	{
		Lead = 0,
		Stale = 1, 
		Surpass = 2,
	}
	
	/// <summary>
	/// Chosen in Setup from the AIRhythmType string; AutoN2O uses it to decide when the stock nitro
	/// fires.
	/// </summary>
	private RhythmType rhythmType;
	private int sideCrash;
	private int frontBlock;
	private int followEscape;
	private int savedN2OCount;

	/// <summary>
	/// Thresholds for the Surpass rhythm at one and two thirds of the whole race distance; set only
	/// for that rhythm.
	/// </summary>
	private float distance13;
	private float distance23;
	private float turnDecay;
	
	public WMCar_AI()
	{
	}

	public override void Setup(int id, VehicleInfo info, RaceManager raceMgr, bool autoDrive)
	{
		base.Setup(id, info, raceMgr, autoDrive);
		
		// Any string other than Lead or Stale falls back to Surpass. With RoadLength 1000 and 3
		// circles, distance13 is 1000 and distance23 is 2000.
		if (info.aiInfo.AIRhythmType == "Lead")
		{
			this.rhythmType = RhythmType.Lead;
		}
		else if (info.aiInfo.AIRhythmType == "Stale")
		{
			this.rhythmType = RhythmType.Stale;
		}
		else
		{
			this.rhythmType = RhythmType.Surpass;
			
			this.distance13 = raceMgr.raceway.RoadLength * RaceManager.levelConfig.circles / 3f;
			this.distance23 = this.distance13 * 2;
		}
		
		this.sideCrash = info.aiInfo.AICrush;
		this.frontBlock = info.aiInfo.AIBlock;
		this.followEscape = info.aiInfo.AIUnfollow;
		this.turnDecay = info.aiInfo.AIRotate;
		this.savedN2OCount = info.aiInfo.AIN2OAmount;
		// Reset repeats this refresh, so every restart begins with the same configured count.
		this.stockNitro.Refresh(this.savedN2OCount);
		
		// Scaled by 11 - AIRotate, so AIRotate 6 multiplies driftDecay by 5 and AIRotate 10 by 1.
		this.driftDecay *= 11 - turnDecay;
		
		// AIGroup is cast straight to CarType, so 0, 1 and 2 map to AI_LOW, AI_MID and AI_HARD.
		this.carType = (CarType)info.aiInfo.AIGroup;
	}
	
	public override void Reset ()
	{
		base.Reset ();
		
		if (this.stockNitro != null)
		{
			this.stockNitro.Refresh(this.savedN2OCount);
		}
	}

	protected override void OnSetupComponent (Transform comp)
	{
		base.OnSetupComponent (comp);
	}

	protected override void OnBeFollowed (WMCar other)
	{
		base.OnBeFollowed (other);
		
		// The cast relies on carDriver being a DriverAuto, which SetDriver's default branch
		// installs for auto-driven cars during Setup.
		if (followEscape == 1)
		{
			(carDriver as DriverAuto).EscapeFollow(other);
		}
	}

	/// <summary>
	/// HitCar and BlockCar also forward to DriverAuto and rely on the same driver type.
	/// </summary>
	public override void HitCar (WMCar other)
	{
		(carDriver as DriverAuto).HitCar(other);
	}
	
	public override void BlockCar (WMCar other)
	{
		(carDriver as DriverAuto).FrontBlock(other);
	}

	public override void AutoN2O ()
	{
		if (!RaceFinished)
		{
			// Lead fires on every call; Stale fires when raceMgr.racer is more than 15 ahead by
			// pass distance; Surpass never fires in the first third, uses the same 15 rule in the
			// middle third, and always fires in the last. With thresholds 1000 and 2000, a car at
			// 1500 fires if the racer is at 1520, and a car at 900 never does.
			switch (this.rhythmType)
			{
			case RhythmType.Lead:
				this.stockNitro.FireProp();
				break;
			case RhythmType.Stale:
				float len = raceMgr.racer.PassDistance - this.PassDistance;
				
				if (len > 15f)
				{
					this.stockNitro.FireProp();
				}
				break;	
			case RhythmType.Surpass:
				float c = this.PassDistance;
				if (c > distance23)
				{
					this.stockNitro.FireProp();
				}
				else if (c > distance13) 
				{
					len = raceMgr.racer.PassDistance - c;
					if (len > 15f)
					{
						this.stockNitro.FireProp();
					}
				}
				break;
			}
		}
	}
	
	public void UpdateN2OCount()
	{ 
		// Only a configured amount of -1 gains a nitro here; other counts stay as Setup and Reset
		// set them.
		if (savedN2OCount == -1)
		{
			this.stockNitro.Add(1);
		}
	}
	
}
