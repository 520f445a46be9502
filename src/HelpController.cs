/// <summary>
/// Controller of the help screen. The screen is not written yet, so Create makes none.
/// </summary>
public class HelpController : AbstractController
{
    public static AbstractController Create(UIEventListener.VoidDelegate delBack)
    {
        return null;
    }
}
