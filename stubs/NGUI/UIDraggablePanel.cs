// Stand-in for NGUI's scrolling: UIDraggablePanel, UICenterOnChild and SpringPanel (moves a panel and its clip).
using UnityEngine;

public class UIDraggablePanel : MonoBehaviour
{
    public delegate void OnDragFinished();

    public OnDragFinished onDragFinished;
}

public class UICenterOnChild : MonoBehaviour
{
    public Transform closestObj;
    public SpringPanel.OnFinished onFinished;

    // Springs the panel above so that closestObj sits at the centre of its clip.
    public void Recenter()
    {
        Transform pt = transform;
        while (pt != null && pt.GetComponent<UIPanel>() == null) pt = pt.parent;
        if (pt == null) return;

        Vector3 pos = Vector3.zero;
        for (Transform t = closestObj; t != pt; t = t.parent) pos += t.localPosition;
        Vector4 clip = pt.GetComponent<UIPanel>().clipRange;
        Vector3 offset = new Vector3(pos.x - clip.x, pos.y - clip.y, 0f);
        SpringPanel.Begin(pt.gameObject, pt.localPosition - offset, 8f).onFinished = onFinished;
    }
}

public class SpringPanel : MonoBehaviour
{
    public delegate void OnFinished();

    public Vector3 target;
    public float strength = 10f;
    public OnFinished onFinished;
    float mThreshold;

    // Moves localPosition toward target each frame; the panel's clip moves the other way so it stays put on screen.
    void Update()
    {
        Vector3 before = transform.localPosition;
        if (mThreshold == 0f) mThreshold = (target - before).magnitude * 0.005f;
        Vector3 after = Vector3.Lerp(before, target, 1f - System.MathF.Exp(-strength * Time.deltaTime));
        bool done = (after - target).magnitude <= mThreshold;
        if (done)
        {
            after = target;
            enabled = false;
        }
        transform.localPosition = after;
        UIPanel panel = GetComponent<UIPanel>();
        if (panel != null)
        {
            Vector4 cr = panel.clipRange;
            cr.x -= after.x - before.x;
            cr.y -= after.y - before.y;
            panel.clipRange = cr;
        }
        if (done && onFinished != null) onFinished();
    }

    public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
    {
        SpringPanel sp = go.GetComponent<SpringPanel>();
        if (sp == null) sp = go.AddComponent<SpringPanel>();
        sp.target = pos;
        sp.strength = strength;
        sp.onFinished = null;
        if (!sp.enabled)
        {
            sp.mThreshold = 0f;
            sp.enabled = true;
        }
        return sp;
    }
}
