using UnityEngine;

/// <summary>
/// The car body WMCar is built on: parts, wheels, engine figures, drive state and driver.
/// </summary>
public class WMH1 : MonoBehaviour
{
	protected Transform carTransform;
	protected Rigidbody carRigidbody;
	protected Transform carBody;
	protected Transform bodyTransform;
	protected Wheel[] wheels;
	protected WMWayKnow wayKnow;
	protected DriverBase carDriver;
	protected bool autoDrive;

	protected bool isGrounded;
	protected float flyTime;
	protected bool driftState;
	protected float driftDecay;
	protected bool carNitro;
	protected float nitroAccel;

	// km/h
	protected float topSpeed;
	protected float carSpeedKM;
	// m/s
	protected float topSpeedMS;
	protected float topSpeedMSLimited;

	public bool IsAutoDriver
	{
		get { return autoDrive; }
	}

	public void SetEngineData(WMEngineData data)
	{
	}

	public virtual void Reset()
	{
	}

	protected void CoolDown()
	{
	}

	protected virtual void CalculateState()
	{
	}

	protected virtual void OnSetupComponent(Transform comp)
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
