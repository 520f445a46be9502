/*
 * A clickable NGUI element whose clicks go through UIEventListener on the same GameObject. The
 * foreground sprite can be swapped by name, and the Enabled and Disabled methods without arguments
 * pass changeColor true to their virtual overloads.
 */
using UnityEngine;

/// <summary>
/// A button made of a background sprite and a foreground sprite.
/// </summary>
public class ImageButtonWidget : AbstractWidget
{
    public UISprite imgBG;
    public UISprite imgFG;

    public void AdaptView()
    {
    }

    public void SetDelegate(UIEventListener.VoidDelegate del)
    {
        // This assigns the handler rather than adding one, so a later call replaces the earlier
        // handler.
        UIEventListener.Get(gameObject).onClick = del;
    }

    public void SetFGImg(string spriteName)
    {
        imgFG.spriteName = spriteName;
    }

    public void Show()
    {
        gameObject.SetActive(true);
    }

    public virtual void Disabled()
    {
        Disabled(true);
    }

    public virtual void Disabled(bool changeColor)
    {
    }

    public virtual void Enabled()
    {
        Enabled(true);
    }

    public virtual void Enabled(bool changeColor)
    {
    }

    public virtual void AdjustDepth(int minDepth)
    {
        imgBG.depth += minDepth;
        imgFG.depth += minDepth;
    }
}
