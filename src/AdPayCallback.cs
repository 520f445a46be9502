/*
 * Routes purchase result strings to the success or failure action last set by SetCallback, which
 * replaces any earlier pair. Awake publishes the instance and keeps its GameObject across scene
 * loads; Instance returns null until that has happened.
 */
using UnityEngine;

/// <summary>
/// 支付回调类，服务器回执后回调
/// </summary>
public class AdPayCallback : MonoBehaviour
{
    public static string _sku = string.Empty;
    /// <summary>
    /// Written by Adunion4Unity.Pay just before its charge call.
    /// </summary>
    public static int _id;

    private System.Action<string> successCallback;
    private System.Action failCallback;

    private static AdPayCallback mInstance;
    public static AdPayCallback Instance
    {
        get
        {
            return mInstance;
        }
    }

    void Awake() {
        Debug.Log("+++AdPayCallback Awake: ");
        mInstance = this;
        DontDestroyOnLoad(gameObject);
    }


    /// <summary>
    /// Handles the result.
    /// </summary>
    /// <param name="result">Result. 1_info on success.</param>
    public void handleResult(string result) {
        Debug.Log("+++AdPayCallback handleResult: " + result);
        if (!string.IsNullOrEmpty(result))
        {
            // A result like "1_abc" splits into ["1","abc"]: "1" marks success and "abc" goes to
            // the success action, while any other first part, such as "0", goes to the failure
            // action.
            string[] array = result.Split('_');
            // Success
            if (array[0].Equals("1"))
            {
                if (successCallback != null)
                {
                    Debug.Log("+++AdPayCallback Success");
                    successCallback(array[1]);
                    // The IsPrice flag is saved only when a success action was registered.
                    PlayerPrefs.SetString("IsPrice", "true");
                }
            }
            // fail
            else
            {
                if (failCallback != null)
                {
                    Debug.Log("+++AdPayCallback fail");
                    failCallback();
                }
            }
        }
    }
    /// <summary>
    /// Sets the callback.
    /// </summary>
    /// <param name="sucessAction">Sucess action.</param>
    /// <param name="failAction">Fail action.</param>
    public void SetCallback(System.Action<string> sucessAction,System.Action failAction)
    {
        successCallback = sucessAction;
        failCallback = failAction;
    }
}
