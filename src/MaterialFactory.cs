using UnityEngine;

public class MaterialFactory
{
    public static void SetupForView(GameObject car, PaintInfo paint)
    {
    }

    public static void ReleaseAll()
    {
    }
}
