/// <summary>
/// Controller of the service (customer help) screen. The screen is not written yet, so Create makes
/// none.
/// </summary>
public class NewHelpController : AbstractController
{
    public static AbstractController Create(UIEventListener.VoidDelegate delBack)
    {
        return null;
    }
}
