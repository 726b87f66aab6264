// Stand-in of NGUI's tweens (UITweener, TweenPosition, TweenRotation, TweenScale): move their own transform from `from` to `to` over duration.
using System;
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public enum Style { Once, Loop, PingPong }

    public Style style = Style.Once;
    public float duration = 1f;
    public List<EventDelegate> onFinished = new List<EventDelegate>();
    [NonSerialized] float mElapsed;

    // NGUI tweens ignore Time.timeScale, so popups still open while the game is paused.
    void Update()
    {
        mElapsed += Time.unscaledDeltaTime;
        float f = duration > 0f ? mElapsed / duration : 1f;
        if (style == Style.Loop) f -= Mathf.Floor(f);
        else if (style == Style.PingPong) { f -= 2f * Mathf.Floor(f * 0.5f); if (f > 1f) f = 2f - f; }
        // The factor grows linearly with elapsed time and starts at once, whereas NGUI shapes it
        // with the tweener's animation curve and first waits out the tweener's delay.
        OnUpdate(Mathf.Clamp01(f));
        if (style == Style.Once && f >= 1f)
        {
            enabled = false;
            EventDelegate.Execute(onFinished);
        }
    }

    protected abstract void OnUpdate(float factor);

    // Begin as NGUI: the object's one tween of that kind, restarted once towards the new end; 0 duration jumps there.
    protected static T Begin<T>(GameObject go, float duration, Vector3 from, Vector3 to) where T : UITweener
    {
        T tw = go.GetComponent<T>();
        if (tw == null) tw = go.AddComponent<T>();
        tw.SetRange(from, to);
        tw.style = Style.Once;
        tw.duration = duration;
        tw.mElapsed = 0f;
        tw.enabled = true;
        if (duration <= 0f) tw.Update();
        return tw;
    }

    protected abstract void SetRange(Vector3 from, Vector3 to);
}

public class TweenPosition : UITweener
{
    public Vector3 from, to;

    protected override void OnUpdate(float f) { transform.localPosition = Vector3.Lerp(from, to, f); }

    protected override void SetRange(Vector3 a, Vector3 b) { from = a; to = b; }

    public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
    {
        return Begin<TweenPosition>(go, duration, go.transform.localPosition, pos);
    }
}

public class TweenRotation : UITweener
{
    public Vector3 from, to;

    protected override void OnUpdate(float f) { transform.localRotation = Quaternion.Euler(Vector3.Lerp(from, to, f)); }

    protected override void SetRange(Vector3 a, Vector3 b) { from = a; to = b; }
}

public class TweenScale : UITweener
{
    public Vector3 from = Vector3.one, to = Vector3.one;

    protected override void OnUpdate(float f) { transform.localScale = Vector3.Lerp(from, to, f); }

    protected override void SetRange(Vector3 a, Vector3 b) { from = a; to = b; }

    public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
    {
        return Begin<TweenScale>(go, duration, go.transform.localScale, scale);
    }
}
