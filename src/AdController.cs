/*
 * Holds inspector-set ad delay times and unlock labels plus shared static state; Awake publishes
 * the first AdController to wake as instance, and later copies don't replace it.
 */
using UnityEngine;

public class AdController : MonoBehaviour {
    //每次点激活重置代为false；
    public static int IsOver = 0;
	//游戏菜单时的banner广告间隔时间（游戏菜单）
	public float MenuDelayTime;
	//游戏游戏点击暂定时广告间隔（暂停提示）
	public float PauseDelayTime;
	//游戏过场时广告间隔时间（过场）
	public float OverDelayTime;
	//游戏开始时广告间隔时间（开始菜单）
	public float ExitDelayTime;
    [Header("解锁车辆")]
	public string UnLockCar;
    [Header("试用喷漆")]
	public string TrialPaint;
    
    public static CarInfo nowCar;

    public static AdController instance = null;
	
    void Awake()
    {
      if(instance == null)
      {
         instance = this;
      }
    }

}
