/*
 * Wraps calls into Android Java classes for ads, the exit dialog, toasts, charges and level and
 * item logs. The first read of Instance builds the object and creates the AdVedioCallBack and
 * PayCallback GameObjects, whose Awake methods publish the static instances that AdTool,
 * PaymentTool and the settings view register callbacks on. AdandPayInit then resolves the Java ad
 * class and the current activity; most calls pass that activity as their first argument.
 */
using UnityEngine;

/// <summary>
/// 安智、酷派广点通接口调度
/// </summary>
public class Adunion4Unity {


	#region 单例模式


	private static Adunion4Unity mInstance;
	public static Adunion4Unity Instance{
		get{
			// Init runs once, right after creation, so the two callback objects are made only on
			// the first access.
			if(mInstance == null){
				mInstance = new Adunion4Unity();
				mInstance.Init();
			}
			return mInstance;
		}
	}


	#endregion

	private AndroidJavaClass mAndroidAdClass;
	private AndroidJavaClass mAndroidLogClass;
	private AndroidJavaClass mAndroidPayClass;
	private AndroidJavaObject mAdnroidGameObj;
	private AndroidJavaObject mActivity;

    /// <summary>
    /// The ad and log class names point to the same Java class.
    /// </summary>
    private readonly string AdndroidAdPackageName = "com.sdkcallsep.UnityCallOnline";
	private readonly string UnityPlayerName       = "com.unity3d.player.UnityPlayer";
    private readonly string AndroidPayClassName = "paycom.paysepnew.PayCallOnline";
    private readonly string AndroidLogClassName = "com.sdkcallsep.UnityCallOnline";

	/// <summary>
	/// 初始化回调物体
	/// </summary>
	private void Init(){
		//显示视频广告回调
		GameObject vedio = new GameObject();
		vedio.name = "AdVedioCallBack";
		// AddComponent runs the component's Awake at once on this active object, so
		// AdVedioCallBack.Instance is set before Init returns.
		vedio.AddComponent<AdVedioCallBack>();
        //计费回调方法
		GameObject pay = new GameObject();
		pay.name = "PayCallback";
		pay.AddComponent<AdPayCallback>();
	}

    /// <summary>
    /// 广告与支付的初始化函数
    /// </summary>
    public void AdandPayInit()
    {
        mAndroidAdClass = new AndroidJavaClass(AdndroidAdPackageName);
        mActivity = new AndroidJavaClass(UnityPlayerName).GetStatic<AndroidJavaObject>("currentActivity");
    }

	/// <summary>
	/// 设置接收广告回调的物体
	/// </summary>
	/// <param name="name">Name.</param>
	private void SetHandleName(string name){
		mAndroidAdClass.CallStatic("setHandleName",mActivity,name);
	}

	/// <summary>
	/// 加载banner广告 position：要显示的位置
	/// </summary>
	/// <param name="position">Position.</param>
	public void ShowBanner(string position){
		Debug.Log("+++ ShowBanner: " + position);
		mAndroidAdClass.CallStatic("showBanner",mActivity,position);
	}
	/// <summary>
	/// 关闭广点通的banner广告
	/// </summary>
	public void CloseBanner(){
		Debug.Log("+++ CloseBanner");
		mAndroidAdClass.CallStatic("closeBannerAd",mActivity);
	}

	/// <summary>
	/// 显示插屏广告-type：playpush，gamepause，gameover，menu，openpush
	/// </summary>
	/// <param name="type">Type.</param>
	public void ShowFullScreenAd(string type){
		Debug.Log("+++ ShowFullScreenAd: " + type);
		mAndroidAdClass.CallStatic("showFullAd",mActivity,type);
	}

	/// <summary>
	/// 显示全屏视频广告-type：开始添加视频广告标识，好与其他广告区分playpush，gamepause，gameover，menu
	/// </summary>
	/// <param name="type">Type.</param>
	public void ShowVideoAd(string type){
		Debug.Log("+++ ShowVideoAd: " + type);
		mAndroidAdClass.CallStatic("showVideo",mActivity,type);
	}

	/// <summary>
	/// 显示更多游戏广告
	/// </summary>
	public void MoreGame(){
		mAndroidAdClass.CallStatic("MoreGame",mActivity,"moregame");
	}

	/// <summary>
	/// 显示退出广告
	/// </summary>
	public void ExitGame(){
		if(mAndroidAdClass != null){
			Debug.Log("+++ ExitGame: ");
			// Unlike the show calls, the exit dialog is skipped when AdandPayInit hasn't run.
			mAndroidAdClass.CallStatic("showExitDialog",mActivity,"Are you sure exit game?");
		}
	}
	/// <summary>
	/// 显示一般提示消息
	/// </summary>
	/// <param name="msg">Message.</param>
	public void Toast(string msg){
		Debug.Log("+++ Show Toast:" + msg);
		// Only the message is passed here, without the activity.
		mAndroidAdClass.CallStatic("toast",msg);
	}


	/// <summary>
	/// 计费点支付接口
	/// </summary>
	/// <param name="id">计费点Id.</param>
	public void Pay(int id){
		Debug.Log("+++ pay id: " + id);
		// Nothing happens, not even storing the id, unless the pay class is set.
		if(mAndroidPayClass != null){
			AdPayCallback._id = id;
			mAndroidPayClass.CallStatic("doCharge", id);
		}
	}
	/// <summary>
	/// 计费苹果接口
	/// </summary>
	/// <param name="id">计费点Id.</param>
	public void Pay(int id,string position){
		Debug.Log("+++ pay id: " + id);
		if(mAndroidPayClass != null){
			AdPayCallback._id = id;
			// This overload passes an empty string between the id and the position.
			mAndroidPayClass.CallStatic("doCharge", id,string.Empty,position);
		}
	}

    /// <summary>
    /// 开始游戏日志上传函数
    /// </summary>
	public void StartGameLevelLog(int levelId,int gameLevel)
    {
		Debug.Log("+++ StartGameLevelLog : " + levelId);
		// The log calls are no-ops until AdandPayInit has resolved the ad class.
		if(mAndroidAdClass != null){
			mAndroidAdClass.CallStatic("startGameLevels",levelId, gameLevel);
		}
    }

    /// <summary>
    /// 通关游戏日志上传函数
    /// </summary>
	public void EndGameLevelLog(int levelId)
    {
		Debug.Log("+++ EndGameLevelLog : " + levelId);
		if(mAndroidAdClass != null){
			mAndroidAdClass.CallStatic("endGameLevels",levelId);
		}
    }

    /// <summary>
    /// 普通消费道具数据
    /// goodsName：道具名称
    /// amount：购买数据量
    /// position：x值，消费原因
    /// </summary>
	public void ConsumeGoodLog(string goodsName,int amount,string position)
    {
		Debug.Log(string.Format("+++ ConsumeGoodLog : {0},{1},{2}", goodsName,amount,position));
		if(mAndroidAdClass != null){
			// The Java method receives name, amount and reason in this order.
			mAndroidAdClass.CallStatic("consumeGoods",goodsName,amount, position);
		}
    }

    /// <summary>
    /// 道具购买数据
    /// goodsName：道具名称
    /// amount：购买数据量
    /// position：x值，消费原因
    /// </summary>
	public void BuyGoodLog(string goodsName,int amount,string position)
    {
		Debug.Log(string.Format("+++ BuyGoodLog : {0},{1},{2}", goodsName,amount,position));
		if(mAndroidAdClass != null){
			mAndroidAdClass.CallStatic("buyGoods", goodsName,amount, position);
		}
    }

    /// <summary>
    /// 主题页面上传函数
    /// </summary>
	public void HomePageLog()
    {
		Debug.Log("+++ HomePageLog ");
		if(mAndroidAdClass != null){
			mAndroidAdClass.CallStatic("homePage");
		}
    }

}
