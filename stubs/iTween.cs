// Stands in for iTween, the tweening library, which can't be had here: a small working replacement
// with only the members that the scripts call, written from those calls. Over "time" seconds of the
// scaled clock it takes a GameObject's position (MoveTo) or scale (ScaleTo) from where it is to the
// given x, y, z (an axis not given keeps its value) along the named ease, ending exactly on the
// target. A new tween of the same kind on an object replaces its running one.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { spring, easeInBounce }

    bool scale;
    EaseType ease;
    Vector3 from, to;
    float start, end;

    public static Hashtable Hash(params object[] args)
    {
        var hash = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2)
            hash[args[i]] = args[i + 1];
        return hash;
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        Tween(target, false, args);
    }

    public static void ScaleTo(GameObject target, Hashtable args)
    {
        Tween(target, true, args);
    }

    static void Tween(GameObject target, bool scale, Hashtable args)
    {
        foreach (var running in target.GetComponents<iTween>())
            if (running.scale == scale)
                Destroy(running);
        var tween = target.AddComponent<iTween>();
        tween.scale = scale;
        tween.from = scale ? target.transform.localScale : target.transform.position;
        tween.to = new Vector3(Value(args, "x", tween.from.x), Value(args, "y", tween.from.y), Value(args, "z", tween.from.z));
        tween.ease = (EaseType)args["easetype"];
        tween.start = Time.clock;
        tween.end = Time.clock + Value(args, "time", 1);
    }

    static float Value(Hashtable args, string key, float otherwise)
    {
        return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;
    }

    void Update()
    {
        bool done = Time.clock >= end;
        var value = from + (to - from) * (done ? 1 : Ease((Time.clock - start) / (end - start)));
        if (scale)
            transform.localScale = value;
        else
            transform.position = value;
        if (done)
            Destroy(this);
    }

    // Both run from 0 at t = 0 to 1 at t = 1: spring overshoots and settles, easeInBounce makes
    // hops that grow into the target.
    float Ease(float t)
    {
        if (ease == EaseType.spring)
            return 1 - (float)Math.Cos(2.5 * Math.PI * t) * (1 - t) * (1 - t);
        return t * t * Math.Abs((float)Math.Cos(3.5 * Math.PI * (1 - t)));
    }
}
