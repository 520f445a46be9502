/*
 * Shows a lap banner above the race start point and replaces the previous banner whenever the lap
 * number changes. Reset destroys the banner, while HideLap only deactivates it.
 */
using UnityEngine;

public class LapFont {
	
	
	private static readonly string[] fonts = new string[]{ 
			"Prefab/Font/GO",
			"Prefab/Font/LAP2",
			"Prefab/Font/LAP3",
			"Prefab/Font/Finish"
		};
	
	private static readonly Vector3 VECTORE_INVERSE = new Vector3(0,180,0);
	
	private GameObject lapObject;//单圈文字Prefab
	
	private int currentLap;
	private WMRaceWay raceway;

    public LapFont(WMRaceWay rw) {
		raceway = rw;
		currentLap = -1;
		lapObject = null;
	}
	
	public void ShowLap(int lap) {
		if(currentLap != lap) {
			// Laps above 3 are ignored; the lap equal to the configured circle count uses the
			// Finish banner at index 3.
			if(lap > 3)  return;
			currentLap = lap;
			if(lapObject != null) {//销毁旧文字
				GameObject.DestroyImmediate(lapObject);
				lapObject = null;
			}
			if(lap == RaceManager.levelConfig.circles) {
				lap = 3;//Finish
			}
			GameObject prefab = Resources.Load(fonts[lap]) as GameObject;
			lapObject = GameObject.Instantiate(prefab) as GameObject;
			Transform trans = lapObject.transform;
			trans.parent = raceway.startPoint;
			trans.localPosition = Vector3.up * 2.5F;
			trans.localEulerAngles = VECTORE_INVERSE;
		}
    }
	//当前特效状态改变将复位特效
	public void Reset() {
		if(lapObject != null) {//销毁旧文字
			GameObject.DestroyImmediate(lapObject);
			lapObject = null;
		}
		currentLap = -1;
	}
	/// <summary>
	/// currentLap is kept, so a later ShowLap with the same lap leaves the banner hidden until
	/// Reset runs.
	/// </summary>
	public void HideLap() {
		if(lapObject != null) {//销毁文字
			lapObject.SetActive(false);
		}
	}
	
}
