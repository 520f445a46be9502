/// <summary>
/// The player's wealth level, an index into WealthLevelData.datas.
/// </summary>
public class WealthManager
{
    // Every player stays at the first level until the levels are written.
    public static int GetWealthLevel()
    {
        return 0;
    }
}
