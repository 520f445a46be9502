/// <summary>
/// Controller of the common dialog (a title, a text, confirm and cancel).
/// </summary>
public class DialogCommonController : AbstractController
{
    // Closes the dialog without answering it.
    public void _close()
    {
        Remove();
    }
}
