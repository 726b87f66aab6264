// Stand-in of NGUI's input side: UIEventListener, UIButton, EventDelegate, UIProgressBar/UISlider, UICamera and NGUITools.RandomRange.
using System.Collections.Generic;
using UnityEngine;

public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);

    public VoidDelegate onClick;

    // The "OnClick" message sent to this object (a click) runs onClick with the object.
    void OnClick() { if (onClick != null) onClick(gameObject); }

    public static UIEventListener Get(GameObject go)
    {
        UIEventListener listener = go.GetComponent<UIEventListener>();
        if (listener == null) listener = go.AddComponent<UIEventListener>();
        return listener;
    }
}

public class EventDelegate
{
    public delegate void Callback();

    readonly Callback callback;

    public EventDelegate(Callback call) { callback = call; }

    public static EventDelegate Add(List<EventDelegate> list, Callback callback)
    {
        var d = new EventDelegate(callback);
        list.Add(d);
        return d;
    }

    public static void Execute(List<EventDelegate> list)
    {
        if (list == null) return;
        foreach (EventDelegate d in list.ToArray()) if (d.callback != null) d.callback();
    }
}

public class UIButton : MonoBehaviour
{
    public List<EventDelegate> onClick = new List<EventDelegate>();

    void OnClick() { EventDelegate.Execute(onClick); }
}

public class UIProgressBar : MonoBehaviour
{
    // The bar whose onChange callbacks are running.
    public static UIProgressBar current;

    public List<EventDelegate> onChange = new List<EventDelegate>();
    [SerializeField] float mValue = 1f;

    public float value
    {
        get { return mValue; }
        set
        {
            float v = Mathf.Clamp01(value);
            if (v == mValue) return;
            mValue = v;
            UIProgressBar before = current;
            current = this;
            EventDelegate.Execute(onChange);
            current = before;
        }
    }
}

public class UISlider : UIProgressBar { }

public class UICamera : MonoBehaviour
{
    static Camera mCurrentCamera;

    // The camera of the UI event being handled; the main camera when none was set.
    public static Camera currentCamera { get { return mCurrentCamera != null ? mCurrentCamera : Camera.main; } set { mCurrentCamera = value; } }
}

public static class NGUITools
{
    // Both ends can come out.
    public static int RandomRange(int min, int max) { return min >= max ? min : Random.Range(min, max + 1); }
}
