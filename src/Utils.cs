public class Utils
{
    /// <summary>
    /// Seconds as minutes, seconds and hundredths, e.g. 83.456 gives "01:23.46".
    /// </summary>
    public static string ConvertTime2String(float time)
    {
        int hundredths = (int)System.Math.Round(time * 100);
        return string.Format("{0:00}:{1:00}.{2:00}", hundredths / 6000, hundredths / 100 % 60, hundredths % 100);
    }
}
