/// <summary>
/// The phone platform's extras: more games, video and interstitial ads. None is joined yet, so
/// there is no video and nothing shows.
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
        return false;
    }

    public void QX_ShowVideo()
    {
    }

    public void QX_ShowInterstitial(string place)
    {
    }
}
