/// <summary>
/// Controller of the service (customer help) screen.
/// </summary>
public class NewHelpController : HelpController
{
    public static new AbstractController Create(UIEventListener.VoidDelegate delBack)
    {
        return Open("Prefab/View/ViewService", delBack);
    }
}
