/// <summary>
/// Controller of the daily sign-in dialog. The dialog is not written yet, so ShowSignIn opens none.
/// </summary>
public class SignInController : AbstractController
{
    public static void ShowSignIn(AbstractController parent, UIEventListener.VoidDelegate delClose)
    {
    }
}
