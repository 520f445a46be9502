using System;
using UnityEngine;

public class Constant
{
    public delegate void VoidStringDelegate(string msg);

    // Scene that the loading screen loads next.
    public static string SceneName2Load;

    // Screen size against the 1920 x 1080 layout the screens are made for.
    public static float ratioWidth { get { return Screen.width / 1920f; } }
    public static float ratioHeight { get { return Screen.height / 1080f; } }
    public static float ratioChanged { get { return Mathf.Min(ratioWidth, ratioHeight); } }

    // Last day the game may be played.
    static readonly DateTime DEADLINE = new DateTime(2027, 12, 31);

    public static bool IsDeadTime()
    {
        return DateTime.Now.Date > DEADLINE;
    }
}
