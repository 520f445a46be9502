/*
 * Extends the image button with a text label. The label's color greys out on Disabled and comes
 * back on Enabled, and its depth follows the button's when depths are adjusted.
 */
using UnityEngine;

public class LabelButtonWidget : ImageButtonWidget
{
    public UILabel label;
    private Color labelColor = new Color(1, 1, 1);
    private string normalSpName;
    
    void Awake()
    {
        base.AdaptView();
        //允许贴图和字体颜色变化，确保normal的显示是标准的设置。
        this.normalSpName = this.imgBG.spriteName;
    }
    
    /// <summary>
    /// Left empty, so the base Start does not run for this widget.
    /// </summary>
    public override void Start()
    {
    }
    
    public void SetLabel(string txt)
    {
        label.text = txt;
    }
    
    public void SetLabel(int labelId) {
        SetLabel(i18n.GetString(labelId));
    }
    
    public void SetLabelSize(int size){
        this.label.fontSize = size;
    }
    
    public void SetLabelColor(Color c)
    {
        this.label.color = c;
    }

    public GameObject GetObjLabel()
    {
        return label.gameObject;
    }

    public override void Disabled()
    {
        this.Disabled(true);
    }

    public override void Disabled(bool changeColor)
    {
        base.Disabled(changeColor);
        if (changeColor)
        {
            // A label already greyed keeps the color saved before it.
            if (label.color != new Color(0.6f, 0.6f, 0.6f)) this.labelColor = label.color;
            this.label.color = new Color(0.6f, 0.6f, 0.6f);
        }
    }

    public override void Enabled()
    {
        this.Enabled(true);
    }

    /// <summary>
    /// Restores the color saved by the last greying Disabled call; before any such call it is the
    /// initial white.
    /// </summary>
    public override void Enabled(bool changeColor)
    {
        base.Enabled(changeColor);
        if (changeColor)
        {
            label.color = this.labelColor;
        }
    }
    
    /// <summary>
    /// Shifts the label depth by minDepth relative to its current value, so calling this twice adds
    /// minDepth twice.
    /// </summary>
    public override void AdjustDepth(int minDepth)
    {
        base.AdjustDepth(minDepth);
        this.label.depth += minDepth;
    }
}
