/*
 * Runs startup in Awake: publishes the static instance, initializes goods, and, unless isIOSDebug
 * is set in the inspector, prepares the Android ad class and loads SwiftSDK.
 */
using UnityEngine;

public class ControllerTool:MonoBehaviour
{

    public bool isIOSDebug;

    private static ControllerTool mInstance;
    public static ControllerTool Instance
    {
        get
        {
            return mInstance;
        }
    }

    [HideInInspector]
    public bool CanClick = true;

    void Awake()
    {
        mInstance = this;
        //初始化所有goods
        BuyInfoModel.initgood();
        //iOSdebug版本下不加载
        if (!isIOSDebug)
        {
            Adunion4Unity.Instance.AdandPayInit();
            SwiftSDK.Instance.Load();
        }
    }
}
