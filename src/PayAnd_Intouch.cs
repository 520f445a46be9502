/// <summary>
/// The Intouch carrier billing plug-in (pay way 524288).
/// </summary>
public class PayAnd_Intouch
{
    /// <summary>
    /// "0000" when the pay point has no pay code.
    /// </summary>
    public string GetPayCode(int payPoint)
    {
        return "0000";
    }

    public void Pay(int buyId)
    {
    }
}
