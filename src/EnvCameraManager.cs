using UnityEngine;

public class EnvCameraManager : MonoBehaviour
{
	public Camera GetCurrentCamera()
	{
		return null;
	}
}
