// Stand-in of the iTween tweening add-on: MoveTo, RotateTo, ColorTo, Stop and Hash, run as a component over frames.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear, easeInOutBack }

    enum Kind { Move, Rotate, Color }

    Kind kind;
    Hashtable args;
    bool running, done, local;
    float time, elapsed;
    Vector3 from, to;
    Vector3[] path;
    float[] lengths;

    public static Hashtable Hash(params object[] args)
    {
        var table = new Hashtable(StringComparer.OrdinalIgnoreCase);
        for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
        return table;
    }

    public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Move); }

    public static void RotateTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Rotate); }

    /// <summary>No "color" is ever passed, so the colour stays; the tween only waits out its time and completes.</summary>
    public static void ColorTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Color); }

    public static void Stop(GameObject target)
    {
        foreach (iTween t in target.GetComponents<iTween>()) t.Finish();
    }

    static void Launch(GameObject target, Hashtable args, Kind kind)
    {
        args = new Hashtable(args, StringComparer.OrdinalIgnoreCase);
        foreach (iTween t in target.GetComponents<iTween>())
            if (t.kind == kind && !t.done) t.Finish();
        iTween tween = target.AddComponent<iTween>();
        tween.kind = kind;
        tween.args = args;
        tween.time = args.Contains("time") ? Convert.ToSingle(args["time"]) : 1f;
        tween.local = args.Contains("islocal") && (bool)args["islocal"];
    }

    void Finish()
    {
        done = true;
        enabled = false;
        Destroy(this);
    }

    Vector3 Current
    {
        get
        {
            if (kind == Kind.Rotate) return local ? transform.localEulerAngles : transform.eulerAngles;
            return local ? transform.localPosition : transform.position;
        }
        set
        {
            if (kind == Kind.Rotate) { if (local) transform.localEulerAngles = value; else transform.eulerAngles = value; }
            else if (local) transform.localPosition = value;
            else transform.position = value;
        }
    }

    Vector3 Point(object o)
    {
        if (o is Transform t) return kind == Kind.Rotate ? t.eulerAngles : local ? t.localPosition : t.position;
        return (Vector3)o;
    }

    void Begin()
    {
        running = true;
        if (kind == Kind.Color) return;
        from = Current;
        to = from;
        string key = kind == Kind.Move ? "position" : "rotation";
        if (args.Contains(key)) to = Point(args[key]);
        if (args.Contains("x")) to.x = Convert.ToSingle(args["x"]);
        if (args.Contains("y")) to.y = Convert.ToSingle(args["y"]);
        if (args.Contains("z")) to.z = Convert.ToSingle(args["z"]);
        if (kind == Kind.Move && args["path"] is IList points && points.Count > 0)
        {
            path = new Vector3[points.Count];
            lengths = new float[points.Count];
            for (int i = 0; i < points.Count; i++)
            {
                path[i] = Point(points[i]);
                lengths[i] = i == 0 ? 0f : lengths[i - 1] + Vector3.Distance(path[i - 1], path[i]);
            }
        }
    }

    Vector3 At(float t)
    {
        // Movement is always linear in time and straight between path points; iTween eases by the
        // easetype argument (easeOutExpo by default) and bends a path into a smooth curve.
        if (path == null) return Vector3.Lerp(from, to, t);
        float d = t * lengths[lengths.Length - 1];
        for (int i = 1; i < path.Length; i++)
            if (d <= lengths[i] || i == path.Length - 1)
            {
                float seg = lengths[i] - lengths[i - 1];
                return Vector3.Lerp(path[i - 1], path[i], seg > 0f ? (d - lengths[i - 1]) / seg : 1f);
            }
        return path[0];
    }

    void Update()
    {
        if (done) return;
        if (!running) Begin();
        // Delay and speed arguments are ignored here, while iTween waits out a delay and can
        // derive the time from a speed.
        elapsed += Time.deltaTime;
        float t = time > 0f ? Mathf.Clamp01(elapsed / time) : 1f;
        if (kind != Kind.Color) Current = At(t);
        if (args.Contains("looktarget"))
        {
            object look = args["looktarget"];
            transform.LookAt(look is Transform lt ? lt.position : (Vector3)look);
        }
        if (t < 1f) return;
        // Only the string "loop" repeats here; iTween also supports pingPong, which plays back and
        // forth.
        if ("loop".Equals(args["looptype"] as string))
        {
            elapsed = 0f;
            return;
        }
        Finish();
        if (args["oncomplete"] is string method)
        {
            GameObject receiver = args["oncompletetarget"] as GameObject ?? gameObject;
            receiver.SendMessage(method, args["oncompleteparams"], SendMessageOptions.DontRequireReceiver);
        }
    }
}
