/*
 * Starts a purchase by product name: on iPhone and Android it asks SwiftSDK to charge and
 * registers the actions on AdPayCallback, and in the Windows editor it reports success at once
 * with an empty info string. On any other platform nothing happens.
 */
using UnityEngine;
/// <summary>
/// 支付工具类,包括日志上传，道具购买，充值
/// </summary>
public sealed class PaymentTool {
    /// <summary>
    /// 苹果内购的具体开始函数
    /// </summary>
    /// <param name="payname"></param>
    public static void PurchaseProduct(string payname,string position, System.Action<string> sucessCallback, System.Action failCallback = null)
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			Debug.Log ("+++ purchase:" + payname);
			SwiftSDK.doCharge(payname);
			AdPayCallback.Instance.SetCallback(sucessCallback,failCallback);
		}
		else if (Application.platform == RuntimePlatform.WindowsEditor)
		{
			if(sucessCallback != null){
				sucessCallback(string.Empty);
			}
		}
		else if (Application.platform == RuntimePlatform.Android)
        {
			Debug.Log("+++ purchase:"+ payname);
			SwiftSDK.doCharge(payname);
			AdPayCallback.Instance.SetCallback(sucessCallback,failCallback);
		}
	}
}
