using Saga.SDK;
using UnityEngine;

/// <summary>
/// What the online service told the game, kept in PlayerPrefs under the names it uses ("OL_..."),
/// and its black list.
/// </summary>
public class OnlineSettings
{
    public static int GetIntProperty(string name)
    {
        return PlayerPrefs.GetInt(name, 0);
    }

    // True when the service has put the player on its black list.
    public static bool IsBlackUser()
    {
        return OnlineService.IsBlack(GetIntProperty("OL_USERID"));
    }
}
