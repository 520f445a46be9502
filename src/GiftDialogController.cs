/// <summary>
/// Controller of the gift dialog; the handler set here runs when the gift is got.
/// </summary>
public class GiftDialogController : AbstractController
{
    private UIEventListener.VoidDelegate delGiftGot;

    public void SetOnGiftGotHandler(UIEventListener.VoidDelegate del)
    {
        delGiftGot = del;
    }
}
