// Stand-in for NGUI's tweens (UITweener, TweenPosition, TweenAlpha, TweenColor, TweenVolume): linear, played once, driven by Update.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public float duration = 1f;
    float mFactor;

    // Moves the factor toward 1; the tween disables itself when it gets there.
    protected void Update()
    {
        mFactor += duration > 0f ? Time.deltaTime / duration : 1f;
        if (mFactor > 1f)
        {
            mFactor = 1f;
            enabled = false;
        }
        OnUpdate(mFactor);
    }

    protected abstract void OnUpdate(float factor);

    public void Reset()
    {
        mFactor = 0f;
        OnUpdate(mFactor);
    }

    public void PlayForward() { enabled = true; }
}

public class TweenPosition : UITweener
{
    public Vector3 from;
    public Vector3 to;

    protected override void OnUpdate(float factor)
    {
        transform.localPosition = Vector3.Lerp(from, to, factor);
    }
}

// Fades the UIPanel on its object, else the first UIWidget on it or below.
public class TweenAlpha : UITweener
{
    public float from = 1f;
    public float to = 1f;

    protected override void OnUpdate(float factor)
    {
        float a = Mathf.Lerp(from, to, factor);
        UIPanel panel = GetComponent<UIPanel>();
        if (panel != null) panel.alpha = a;
        else GetComponentInChildren<UIWidget>().alpha = a;
    }
}

public class TweenColor : UITweener
{
    public Color from = Color.white;
    public Color to = Color.white;

    protected override void OnUpdate(float factor)
    {
        GetComponentInChildren<UIWidget>().color = Color.Lerp(from, to, factor);
    }
}

public class TweenVolume : UITweener
{
    public float from;
    public float to = 1f;

    protected override void OnUpdate(float factor)
    {
        GetComponent<AudioSource>().volume = Mathf.Lerp(from, to, factor);
    }
}
