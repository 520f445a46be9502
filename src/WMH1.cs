using UnityEngine;

/// <summary>
/// The car body WMCar is built on, a plain kinematic model: on the road the car runs along the race
/// way at its speed, its driver's steering moves it across the road (the road's edges stop it);
/// above the road or off it, it flies on and falls.
/// </summary>
public class WMH1 : MonoBehaviour
{
	private const string NAME_Wheel = "Wheel";
	private const float GRAVITY = 9.81f;
	// Metres a second across the road, per metre a second of speed, at full steering.
	private const float STEER_RATE = 0.15f;
	private const float DRIFT_ANGLE = 25f;

	protected Transform carTransform;
	protected Rigidbody carRigidbody;
	protected Transform carBody;
	protected Transform bodyTransform;
	protected Wheel[] wheels = new Wheel[0];
	protected WMWayKnow wayKnow;
	protected DriverBase carDriver;
	protected bool autoDrive;

	protected bool isGrounded;
	// On the road's edge, where the car is held on the road.
	protected bool onEdge;
	protected float flyTime;
	protected bool driftState;
	// Degrees a second the body turns toward its drift angle.
	protected float driftDecay = 30f;
	protected bool carNitro;
	protected float nitroAccel;

	// km/h
	protected float topSpeed;
	protected float carSpeedKM;
	// m/s
	protected float topSpeedMS;
	protected float topSpeedMSLimited;

	// m/s², from the engine's time to 100 km/h
	private float accel;
	// m/s along the road
	private float speed;
	private float driftAngle;

	public bool IsAutoDriver
	{
		get { return autoDrive; }
	}

	/// <summary>
	/// The car is the object made by CarFacotry.CreateRaceCar; its first child is the car model,
	/// whose parts are handed to OnSetupComponent.
	/// </summary>
	void Awake()
	{
		carTransform = transform;
		carRigidbody = gameObject.AddComponent<Rigidbody>();
		wayKnow = gameObject.AddComponent<WMWayKnow>();
		wayKnow.raceWay = RaceManager.instance.raceway;
		carBody = bodyTransform = carTransform.GetChild(0);

		foreach (Transform comp in carBody.GetComponentsInChildren<Transform>(true))
		{
			OnSetupComponent(comp);
		}
	}

	public void SetEngineData(WMEngineData data)
	{
		topSpeed = data.topSpeed;
		topSpeedMS = topSpeedMSLimited = topSpeed / 3.6f;
		accel = 100f / 3.6f / data.accel100;
	}

	public virtual void Reset()
	{
		CoolDown();
		flyTime = 0f;
		carNitro = false;
		nitroAccel = 0f;
		topSpeedMSLimited = topSpeedMS;
	}

	/// <summary>
	/// Stops the car where it is.
	/// </summary>
	protected void CoolDown()
	{
		speed = 0f;
		carRigidbody.velocity = Vector3.zero;
		driftAngle = 0f;
		bodyTransform.localEulerAngles = Vector3.zero;
		if (driftState)
		{
			driftState = false;
			OnDriftStop();
		}
	}

	void FixedUpdate()
	{
		float dt = Time.fixedDeltaTime;
		float throttle = 0f;
		float steer = 0f;
		if (carDriver != null)
		{
			carDriver.Drive();
			throttle = carDriver.throttle;
			steer = carDriver.steer;
		}

		WMRaceWay way = wayKnow.raceWay;
		Vector3 position = carTransform.position;
		float side;
		float distance = way.Locate(position, out side);
		float edge = way.RoadWidth * 0.5f;
		Vector3 velocity = carRigidbody.velocity;

		isGrounded = Mathf.Abs(side) <= edge && position.y <= 0.01f && position.y > -1f;
		if (isGrounded)
		{
			flyTime = 0f;
			float limit = carNitro ? topSpeedMSLimited : topSpeedMS;
			if (speed > limit)
				speed = Mathf.MoveTowards(speed, limit, accel * dt);
			else
				speed = Mathf.Clamp(speed + (throttle > 0f ? throttle * (accel + (carNitro ? nitroAccel : 0f)) : -accel) * dt, 0f, limit);

			side = Mathf.Clamp(side + steer * speed * STEER_RATE * dt, 1f - edge, edge - 1f);
			bool atEdge = Mathf.Abs(side) >= edge - 1f;
			if (atEdge && !onEdge)
				OnCrashRoad();
			onEdge = atEdge;
			distance += speed * dt;
			Vector3 next = way.Point(distance, side);
			velocity = (next - position) / dt;
			velocity.y = 0f;
			carTransform.position = next;
			carTransform.rotation = way.Facing(distance);

			bool drift = Mathf.Abs(steer) > 0.6f && speed > topSpeedMS * 0.5f;
			if (drift != driftState)
			{
				driftState = drift;
				if (drift)
					OnDriftStart();
				else
					OnDriftStop();
			}
		}
		else
		{
			flyTime += dt;
			if (carRigidbody.useGravity)
				velocity.y -= GRAVITY * dt;
			Vector3 next = position + velocity * dt;
			if (Mathf.Abs(side) <= edge && position.y >= 0f && next.y < 0f)
			{
				next.y = 0f;
				velocity.y = 0f;
			}
			carTransform.position = next;
		}
		carRigidbody.velocity = velocity;

		driftAngle = Mathf.MoveTowards(driftAngle, driftState ? steer * DRIFT_ANGLE : 0f, driftDecay * dt);
		bodyTransform.localEulerAngles = new Vector3(0f, Mathf.Repeat(driftAngle, 360f), 0f);

		for (int i = 0; i < wheels.Length; i++)
		{
			Wheel w = wheels[i];
			w.wheelVelo = velocity;
			WheelHit wh = new WheelHit();
			wh.point = w.steerColumn.position;
			wh.point.y = 0f;
			wh.normal = Vector3.up;
			OnWheelGrounded(w, i, ref wh);
			RotateTireGraphic(w.steerColumn, velocity);
			if (i < 2)
				SteerTireGraphic(w.steerColumn, steer * 30f);
		}

		CalculateState();
	}

	protected virtual void CalculateState()
	{
		carSpeedKM = speed * 3.6f;
	}

	protected virtual void OnSetupComponent(Transform comp)
	{
		if (comp.name.StartsWith(NAME_Wheel))
		{
			System.Array.Resize(ref wheels, wheels.Length + 1);
			wheels[wheels.Length - 1] = new Wheel { steerColumn = comp };
		}
	}

	protected virtual void OnCrashRoad()
	{
	}

	protected virtual void OnDriftStart()
	{
	}

	protected virtual void OnDriftStop()
	{
	}

	protected virtual void OnWheelGrounded(Wheel w, int wheelCount, ref WheelHit wh)
	{
	}

	protected virtual void RotateTireGraphic(Transform tireGraphic, Vector3 relativeVelocity)
	{
	}

	protected virtual void SteerTireGraphic(Transform steerColumn, float degree)
	{
	}
}
