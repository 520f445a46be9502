using UnityEngine;

public class ParticleConstant
{
    /// <summary>
    /// Puts the shining light effect over a widget, sized to it.
    /// </summary>
    public static void ShowEffectItemLight(GameObject parent, UIWidget widget)
    {
        GameObject effect = NGUITools.AddChild(parent, Resources.Load("Prefab/Particle/EffectItemLight") as GameObject);
        effect.transform.localScale = new Vector3(widget.width, widget.height, 1);
    }
}
