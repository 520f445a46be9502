using UnityEngine;

/// <summary>
/// The camera that follows the hero's car, from behind or from the driver's seat.
/// </summary>
public class CarCameraManager : MonoBehaviour
{
	private static readonly Vector3 OFFSET = new Vector3(0f, 3f, -8f);
	private static readonly Vector3 COCKPIT = new Vector3(0f, 1f, 0f);

	[HideInInspector]
	public Transform target;

	void LateUpdate()
	{
		if (target != null)
		{
			// GameSettings.DriveView: 0 first person, 1 behind the car
			bool cockpit = GameSettings.DriveView == 0;
			transform.position = target.position + target.rotation * (cockpit ? COCKPIT : OFFSET);
			if (cockpit)
				transform.rotation = target.rotation;
			else
				transform.LookAt(target);
		}
	}

	public void OnHeroNitroFired(bool fired)
	{
	}
}
