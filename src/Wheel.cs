using UnityEngine;

public class Wheel
{
	public Transform steerColumn;
	public Vector3 wheelVelo;
	public int lastSkidmark = -1;
	public Vector3 lastEmitPosition;
	public float lastEmitTime;
}
