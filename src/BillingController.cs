/// <summary>
/// Holds only the SIM_TYPE enum, whose single member is WOJINGDONG.
/// </summary>
public class BillingController
{
    public enum SIM_TYPE
    {
        WOJINGDONG,
    }
}
