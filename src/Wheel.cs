using UnityEngine;

/// <summary>
/// One wheel of a car (a child of the car model named "Wheel..."), with its skid mark state.
/// </summary>
public class Wheel
{
	public Transform steerColumn;
	public Vector3 wheelVelo;
	public int lastSkidmark = -1;
	public Vector3 lastEmitPosition;
	public float lastEmitTime;
}
