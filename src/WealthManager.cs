using UnityEngine;

/// <summary>
/// The player's wealth level, an index into WealthLevelData.datas.
/// </summary>
public class WealthManager
{
    // AdPayCallback keeps it once a payment went through; such a player has the second level.
    const string IS_PRICE = "IsPrice";

    public static int GetWealthLevel()
    {
        return PlayerPrefs.GetString(IS_PRICE, string.Empty) == "true" ? 1 : 0;
    }
}
