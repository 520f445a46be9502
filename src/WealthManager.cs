using UnityEngine;

/// <summary>
/// The player's wealth level, an index into WealthLevelData.datas.
/// </summary>
public class WealthManager
{
    // AdPayCallback keeps "IsPrice" once a payment went through; such a player has the second level.
    public static int GetWealthLevel()
    {
        return PlayerPrefs.GetString("IsPrice", string.Empty) == "true" ? 1 : 0;
    }
}
