public class QualityManager
{
    private static bool isFastest;

    public static bool CheckIfNeedSwitchQuality()
    {
        return false;
    }

    public static void Switch2Fastest()
    {
        isFastest = true;
    }

    public static bool IsFastest()
    {
        return isFastest;
    }
}
