using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Makes one material per paint from the car's own; each car's texture holds its four paints side
/// by side, and a paint's place in its car's row (PaintInfoData) picks its quarter.
/// </summary>
public class MaterialFactory
{
    private static Dictionary<int, Material> materials = new Dictionary<int, Material>();

    public static void SetupForView(GameObject car, PaintInfo paint)
    {
        foreach (Renderer renderer in car.GetComponentsInChildren<Renderer>())
        {
            Material material;
            if (!materials.TryGetValue(paint.Id, out material))
            {
                material = (Material)Object.Instantiate(renderer.material);
                material.name = "Paint" + paint.Id;
                material.mainTextureOffset = new Vector2(paint.Id % 4 * 0.25f, 0);
                materials[paint.Id] = material;
            }
            renderer.material = material;
        }
    }

    public static void ReleaseAll()
    {
        foreach (Material material in materials.Values)
        {
            Object.Destroy(material);
        }
        materials.Clear();
    }
}
