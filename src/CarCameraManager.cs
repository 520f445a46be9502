using UnityEngine;

/// <summary>
/// The camera that follows the hero's car from behind.
/// </summary>
public class CarCameraManager : MonoBehaviour
{
	private static readonly Vector3 OFFSET = new Vector3(0f, 3f, -8f);

	[HideInInspector]
	public Transform target;

	void LateUpdate()
	{
		if (target != null)
		{
			transform.position = target.position + target.rotation * OFFSET;
			transform.LookAt(target);
		}
	}

	public void OnHeroNitroFired(bool fired)
	{
	}
}
