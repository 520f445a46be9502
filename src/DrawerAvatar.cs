using UnityEngine;

/// <summary>
/// The drawer where the player picks an avatar; delupdate runs after a change.
/// </summary>
public class DrawerAvatar : AbstractWidget
{
    public ImageButtonWidget btnClose;
    // Button n picks the avatar "Avatar_n".
    public ImageButtonWidget[] btnAvatars;

    public UIEventListener.VoidDelegate delupdate;

    public override void Start()
    {
        for (int i = 0; i < btnAvatars.Length; i++)
        {
            btnAvatars[i].SetFGImg("Avatar_" + i);
            btnAvatars[i].SetDelegate(SelectAvatar);
        }
    }

    void SelectAvatar(GameObject button)
    {
        GameSettings.AvatarIndex = System.Array.IndexOf(btnAvatars, button.GetComponent<ImageButtonWidget>());
        delupdate(button);
    }
}
