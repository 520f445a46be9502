// Stand-in for NGUI's tweens (UITweener, TweenPosition, TweenAlpha, TweenColor, TweenVolume): linear, driven by Update.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public enum Style { Once, Loop, PingPong }

    public Style style = Style.Once;
    public float duration = 1f;
    float mFactor;
    float mDirection = 1f;

    public float tweenFactor { get { return mFactor; } set { mFactor = Mathf.Clamp01(value); } }

    // Moves the factor toward the end of the play direction; a Once tween disables itself when it gets there.
    protected void Update()
    {
        mFactor += mDirection * (duration > 0f ? Time.deltaTime / duration : 1f);
        if (style == Style.Loop)
        {
            mFactor = Mathf.Repeat(mFactor, 1f);
        }
        else if (style == Style.PingPong && (mFactor > 1f || mFactor < 0f))
        {
            mFactor = mFactor > 1f ? 2f - mFactor : -mFactor;
            mDirection = -mDirection;
        }
        else if (mFactor > 1f || mFactor < 0f)
        {
            mFactor = Mathf.Clamp01(mFactor);
            enabled = false;
        }
        OnUpdate(Mathf.Clamp01(mFactor));
    }

    protected abstract void OnUpdate(float factor);

    public void Reset()
    {
        mFactor = mDirection < 0f ? 1f : 0f;
        OnUpdate(mFactor);
    }

    public void Play(bool forward)
    {
        mDirection = forward ? 1f : -1f;
        enabled = true;
    }

    public void PlayForward() { Play(true); }

    public void PlayReverse() { Play(false); }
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
