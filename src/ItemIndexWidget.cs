using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The page dots: one a page, the current one lit.
/// </summary>
public class ItemIndexWidget : AbstractWidget
{
    private List<UISprite> dots = new List<UISprite>();

    /// <summary>
    /// Lays count dots out step apart, centred, at the given depth.
    /// </summary>
    public void Init(int count, int step, int depth)
    {
        for (int i = 0; i < count; i++)
        {
            UISprite dot = NGUITools.AddChild(gameObject).AddComponent<UISprite>();
            dot.name = "dot" + i;
            dot.depth = depth;
            dot.transform.localPosition = new Vector3((i - (count - 1) / 2f) * step, 0, 0);
            dots.Add(dot);
        }
    }

    public void SetIndex(int index)
    {
        for (int i = 0; i < dots.Count; i++)
        {
            dots[i].spriteName = i == index ? "IndexOn" : "IndexOff";
        }
    }
}
