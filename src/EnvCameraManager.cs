using UnityEngine;

/// <summary>
/// The race's cameras, kept as RaceGhostManager.envCameraManager while the race scene runs.
/// </summary>
public class EnvCameraManager : MonoBehaviour
{
	public Camera currentCamera;

	void Awake()
	{
		RaceGhostManager.envCameraManager = this;
	}

	public Camera GetCurrentCamera()
	{
		return currentCamera;
	}
}
