/*
 * A Unity component with a fade time and a nitro-count hook whose body takes no action.
 */
using UnityEngine;

public class NitroFire : MonoBehaviour
{
	public float alphaTime;

	public void SetCurrentActiveNitros(int nitros, bool autoDrive)
	{
	}
}
