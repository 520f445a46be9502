/*
 * Makes a widget blink by sweeping its alpha between 0 and 1 at 2 units per real-time second, so
 * each fade takes about half a second and does not depend on time scale.
 */
using UnityEngine;

public class FlashAlpha : MonoBehaviour {
	
	private UIWidget target;
	private float alphaStep;
	private float startTime = 0;
	
	// Use this for initialization
	void Awake () {
		target = this.gameObject.GetComponent<UIWidget>();
	}
		

	void OnEnable () {
		
		target.alpha = 1;
		// Starting at full alpha with a positive step, the first Update clamps at 1 and turns the
		// step negative, so the widget fades out first.
		alphaStep = 2;
		startTime = Time.realtimeSinceStartup;

	}

	// Update is called once per frame
	void Update () {
		float now = Time.realtimeSinceStartup;
		float elapsed = now - startTime;
		
		float alpha = target.alpha +  alphaStep * elapsed;
		
		if (alpha < 0) {
			target.alpha = 0;
			alphaStep = -alphaStep;
		} else if (alpha > 1) {
			target.alpha = 1;
			alphaStep = -alphaStep;
		} else {
			 target.alpha = alpha;
		}
		
		startTime = now;
	}
}
