using UnityEngine;

public class CarCameraManager : MonoBehaviour
{
	public void OnHeroNitroFired(bool fired)
	{
	}
}
