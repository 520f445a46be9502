/// <summary>
/// The drawer where the player picks an avatar and a name; delupdate runs after a change.
/// </summary>
public class DrawerAvatar : AbstractWidget
{
    public ImageButtonWidget btnClose;

    public UIEventListener.VoidDelegate delupdate;
}
