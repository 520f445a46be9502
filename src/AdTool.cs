/*
 * Shows an ad by its numeric position and hands the caller's success action to the video callback,
 * choosing the path by platform. On iPhone the SDK is used unless ControllerTool's isIOSDebug is
 * set, in which case the success action runs at once. In the Windows editor the success action
 * also runs at once with no ad, and on Android the SDK is always used. The delayed variant is a
 * coroutine that waits before doing the same, and on any other platform neither action runs.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 广告工具箱类，用来调用广告接口
/// </summary>
public sealed class AdTool {
    /// <summary>
    /// 广告类型枚举
    /// </summary>
    public enum AdShowType
    {
        VideoAd01 = 20,
        VideoAd02 = 21,
        VideoAd03 = 22,
        VideoAd04 = 23,
        VideoAd05 = 24,
        VideoAd06 = 25,
        VideoAd07 = 26,
        VideoAd08 = 27,
        TableScreenAd01 = 10,
        TableScreenAd02 = 11,
        TableScreenAd03 = 12,
        TableScreenAd04 = 13,
        TableScreenAd05 = 14,
        TableScreenAd06 = 15
    }
    

    /// <summary>
    /// 显示视频广告，延时显示
    /// </summary>
    /// <returns>The ad and video delay.</returns>
    /// <param name="delayTime">Delay time.</param>
    /// <param name="sucessCallback">Sucess callback.</param>
    /// <param name="failCallback">Fail callback.</param>
    public static IEnumerator ShowAdAndVideoDelay(AdShowType position, float delayTime, System.Action sucessCallback = null, System.Action failCallback = null)
    {
        yield return new WaitForSeconds(delayTime);
        Debug.Log("+++ShowAdAndVideoDelay:" + position +" " + delayTime);

        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            if (!ControllerTool.Instance.isIOSDebug)
            {
                SwiftSDK.ShowAd((int)position);
                // The success action is reached only through AdVedioCallBack, so its instance must
                // already exist, as created on the first access to Adunion4Unity.Instance.
                AdVedioCallBack.Instance.SetCallback(sucessCallback);
            }
            else
            {
                if (sucessCallback != null)
                {
                    sucessCallback();
                }
            }
        }
        else if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            if (sucessCallback != null)
            {
                sucessCallback();
            }
        }
		else if (Application.platform == RuntimePlatform.Android)
        {
			SwiftSDK.ShowAd((int)position);
			AdVedioCallBack.Instance.SetCallback(sucessCallback);
        }
    }

    /// <summary>
    /// 显示视频广告，直接显示
    /// </summary>
    /// <param name="sucessCallback">Sucess callback.</param>
    /// <param name="failCallback">Fail callback.</param>
    public static void ShowAdAndVideo(AdShowType position, System.Action sucessCallback = null, System.Action failCallback = null)
    {
        Debug.Log("+++ShowAdAndVideo: " + position);
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            if (!ControllerTool.Instance.isIOSDebug)
            {
                SwiftSDK.ShowAd((int)position);
                AdVedioCallBack.Instance.SetCallback(sucessCallback);
            }
            else
            {
                if (sucessCallback != null)
                {
                    sucessCallback();
                }
            }
        }
        else if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            if (sucessCallback != null)
            {
                sucessCallback();
            }
        }
		else if (Application.platform == RuntimePlatform.Android)
        {
			SwiftSDK.ShowAd((int)position);
			AdVedioCallBack.Instance.SetCallback(sucessCallback);
        }
    }
	
}
