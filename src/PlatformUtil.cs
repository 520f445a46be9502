using UnityEngine;

/// <summary>
/// The phone platform's extras: more games (none on this platform), video and interstitial ads,
/// which the ad SDK shows.
/// </summary>
public class PlatformUtil
{
    public static readonly PlatformUtil Instance = new PlatformUtil();

    public static bool NeedShowMoreGames()
    {
        return false;
    }

    public static void ShowMoreGames()
    {
    }

    public bool QX_HasVideo()
    {
        return true;
    }

    // A watched video is reported to the menu as the platform does, by OnVideoClosed("true").
    public void QX_ShowVideo()
    {
        AdTool.ShowAdAndVideo(AdTool.AdShowType.VideoAd02,
            () => Object.FindObjectOfType<MainController>().OnVideoClosed("true"));
    }

    public void QX_ShowInterstitial(string place)
    {
        AdTool.ShowAdAndVideo(AdTool.AdShowType.TableScreenAd02);
    }
}
