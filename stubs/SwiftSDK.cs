// Stand-in for the SwiftSDK ad and store billing plug-in: ads answer watched, every charge and restore answers unpaid.
using System.Collections;
using UnityEngine;

public class SwiftSDK : MonoBehaviour
{
    static SwiftSDK mInstance;

    public static SwiftSDK Instance
    {
        get
        {
            if (mInstance == null)
            {
                GameObject go = new GameObject("SwiftSDK");
                DontDestroyOnLoad(go);
                mInstance = go.AddComponent<SwiftSDK>();
            }
            return mInstance;
        }
    }

    public void Load()
    {
        Debug.Log("SwiftSDK Load");
    }

    // The video plays at once; the SDK reports it watched on the next frame.
    public static void ShowAd(int position)
    {
        Debug.Log("SwiftSDK ShowAd " + position);
        Instance.StartCoroutine(Answer("AdVedioCallBack", "1"));
    }

    public static void doCharge(string payname)
    {
        Debug.Log("SwiftSDK doCharge " + payname);
        Instance.StartCoroutine(Answer("PayCallback", "0"));
    }

    public static void doRestore()
    {
        Debug.Log("SwiftSDK doRestore");
        Instance.StartCoroutine(Answer("PayCallback", "0"));
    }

    // As UnitySendMessage does: handleResult on the object of that name, if there is one.
    static IEnumerator Answer(string objectName, string result)
    {
        yield return null;
        GameObject go = GameObject.Find(objectName);
        if (go != null) go.SendMessage("handleResult", result);
    }
}
