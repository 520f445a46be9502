using UnityEngine;

/// <summary>
/// What the online service told the game, kept in PlayerPrefs under the names it uses ("OL_...").
/// </summary>
public class OnlineSettings
{
    const string OL_BLACK = "OL_BLACK";

    public static int GetIntProperty(string name)
    {
        return PlayerPrefs.GetInt(name, 0);
    }

    // 1 when the service has put the player on its black list.
    public static bool IsBlackUser()
    {
        return GetIntProperty(OL_BLACK) == 1;
    }
}
