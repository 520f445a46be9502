/*
 * Holds one pending reward action and runs it when a result string parses to 1, then clears it so
 * one success grants it only once; any other value leaves it pending.
 */
using UnityEngine;

public class AdVedioCallBack:MonoBehaviour
{
    private static AdVedioCallBack mInstance;

    public static AdVedioCallBack Instance
    {
        get
        {
            return mInstance;
        }
    }

    void Awake()
    {
        Debug.Log("+++AdVedioCallBack Awake: ");
        mInstance = this;
        DontDestroyOnLoad(gameObject);
    }

    private System.Action callback;

    public void handleResult(string result)
    {
        Debug.Log("+++AdVedioCallBack handleResult: " + result);
        if(!string.IsNullOrEmpty(result))
        {
            // A result that isn't an integer makes int.Parse throw.
            int tempInt = int.Parse(result);
            //success
            if(tempInt == 1)
            {
                Debug.Log("+++AdVedioCallBack success");
                if (callback != null)
                {
                    callback();
                    callback = null;
                }
            }
        }
    }
    public void SetCallback(System.Action action)
    {
        callback = action;
    }
}
