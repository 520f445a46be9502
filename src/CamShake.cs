/*
 * Bobs this transform up and down on a sine wave while the component is enabled, and restores the
 * position it had on enable when it is disabled.
 */
using UnityEngine;

public class CamShake : MonoBehaviour {
	
	private Transform camTransform;
	
	public Vector3 originalPos;
	public float amplitude   = 0.007f;
	public float frequency   = 50f;
	public Vector3 addPos    = Vector3.zero;
	private  float currentTime;

	void Awake()
	{
		if (camTransform == null)
		{
			camTransform = GetComponent(typeof(Transform)) as Transform;
		}
	}
	
	void OnEnable()
	{
		currentTime  = 0;
		originalPos  = camTransform.localPosition;
	}
	void OnDisable()
	{
		camTransform.localPosition = originalPos;
	}

	void Update () 
	{
		// The phase advances by frequency radians per second; at 50, one bob takes about 0.126
		// seconds.
		currentTime += Time.deltaTime * frequency;
		addPos.y = Mathf.Sin(currentTime)*amplitude;
		camTransform.localPosition = originalPos + addPos;
	}
}
