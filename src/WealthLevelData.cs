/// <summary>
/// One wealth level: how much the sign-in rewards are multiplied by.
/// </summary>
public class WealthLevel
{
    public readonly float multiples;

    public WealthLevel(float multiples)
    {
        this.multiples = multiples;
    }
}

public class WealthLevelData
{
    // Indexed by the level WealthManager.GetWealthLevel gives.
    public static readonly WealthLevel[] datas = new WealthLevel[] {
        new WealthLevel(1f),
        new WealthLevel(2f),    // a player who has paid
    };
}
