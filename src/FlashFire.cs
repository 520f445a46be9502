/*
 * Animates a fire material by stepping its main texture offset each frame and lets callers tint it
 * through the shader's tint colour property.
 */
using UnityEngine;

public class FlashFire : MonoBehaviour {

    const string COLOR_NAME = "_TintColor";

    UnityEngine.Material material;
    Transform cameraTransform, t, p;
	
	void Awake () {
        material = this.gameObject.renderer.material;
        cameraTransform = RaceGhostManager.envCameraManager.GetCurrentCamera().transform;
        t = transform;
        p = t.parent;
	}
	
	void Update () {
        Vector2 offset = material.mainTextureOffset;
        // The x offset moves in half steps, so the texture alternates between the left and right
        // halves every frame.
        offset.x += 0.5f;
        if (offset.x >= 1)
        {
            offset.x = 0;
            offset.y += 0.5f;
            if (offset.y >= 1)
            {
                offset.y = 0;
            }
        }
        // The y offset is set to 0 before it is written back.
        offset.y = 0;
        material.mainTextureOffset = offset;
	}

    //设置
    public void SetColor(Color color)
    {
        material.SetColor(COLOR_NAME, color);
    }
}
