using UnityEngine;

public class ParticleConstant
{
    public static void ShowEffectItemLight(GameObject parent, UIWidget widget)
    {
    }
}
