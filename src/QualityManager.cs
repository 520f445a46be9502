using UnityEngine;

public class QualityManager
{
    const string QUALITY_FASTEST = "Quality_Fastest";
    // The device asks for the fastest quality when its frame rate, as FPSCounter2 measured it, is below this.
    const float MIN_FPS = 20f;

    public static bool CheckIfNeedSwitchQuality()
    {
        return !IsFastest() && FPSCounter2.totalSamples > 0 && FPSCounter2.averageFPS < MIN_FPS;
    }

    public static void Switch2Fastest()
    {
        PlayerPrefs.SetInt(QUALITY_FASTEST, 1);
    }

    public static bool IsFastest()
    {
        return PlayerPrefs.GetInt(QUALITY_FASTEST, 0) == 1;
    }
}
