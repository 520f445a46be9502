// Stand-in for NGUI's UIPanel, UIAnchor and UIAtlas: value holders, nothing is drawn.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
    public float alpha = 1f;
    public int depth;
    // Clip centre (x, y) in the panel's local space and size (z, w).
    public Vector4 clipRange;
}

public class UIAnchor : MonoBehaviour
{
    public Vector2 pixelOffset;
}

public class UIAtlas : MonoBehaviour
{
    public Material spriteMaterial;
    public Texture texture;
}
