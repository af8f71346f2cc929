// Stand-in for NGUI: UITweener and the tweens the game plays (TweenAlpha, TweenScale, TweenPosition).
// A tween moves from `from` to `to` over `duration` seconds of Time.deltaTime while enabled, then disables itself;
// PlayReverse runs it back.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public float duration = 1f;
    public float delay = 0f;

    float mFactor;
    float mDir = 1f;
    float mDelayLeft;

    void OnEnable()
    {
        mDelayLeft = delay;
    }

    void Update()
    {
        float dt = Time.deltaTime;
        if (mDelayLeft > 0f)
        {
            mDelayLeft -= dt;
            if (mDelayLeft > 0f) return;
            dt = -mDelayLeft;
        }
        mFactor = duration > 0f ? Mathf.Clamp01(mFactor + mDir * dt / duration) : (mDir > 0f ? 1f : 0f);
        Sample(mFactor);
        if ((mDir > 0f && mFactor >= 1f) || (mDir < 0f && mFactor <= 0f)) enabled = false;
    }

    public void PlayForward() { Play(true); }

    public void PlayReverse() { Play(false); }

    public void Play(bool forward)
    {
        mDir = forward ? 1f : -1f;
        mDelayLeft = delay;
        enabled = true;
    }

    // Back to the start of the current direction.
    public void ResetToBeginning()
    {
        mFactor = mDir > 0f ? 0f : 1f;
        mDelayLeft = delay;
        Sample(mFactor);
    }

    protected abstract void Sample(float factor);
}

public class TweenAlpha : UITweener
{
    public float from = 1f;
    public float to = 1f;

    // The alpha of the widget or panel on this object, else of its SpriteRenderer
    // (TryGetComponent, so that a blank placeholder gets nothing added).
    public float value
    {
        get
        {
            UIRect rect;
            SpriteRenderer sr;
            if (gameObject.TryGetComponent(out rect)) return rect.alpha;
            return gameObject.TryGetComponent(out sr) ? sr.color.a : 1f;
        }
        set
        {
            UIRect rect;
            SpriteRenderer sr;
            if (gameObject.TryGetComponent(out rect)) rect.alpha = value;
            else if (gameObject.TryGetComponent(out sr)) { Color c = sr.color; sr.color = new Color(c.r, c.g, c.b, value); }
        }
    }

    protected override void Sample(float factor)
    {
        value = from + (to - from) * factor;
    }
}

public class TweenScale : UITweener
{
    public Vector3 from = Vector3.one;
    public Vector3 to = Vector3.one;

    protected override void Sample(float factor)
    {
        transform.localScale = from + (to - from) * factor;
    }
}

public class TweenPosition : UITweener
{
    public Vector3 from;
    public Vector3 to;

    protected override void Sample(float factor)
    {
        transform.localPosition = from + (to - from) * factor;
    }
}
