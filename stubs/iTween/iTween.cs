// Stand-in for iTween: MoveTo and ScaleTo as linear tweens run by a component on the target.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear }
    public enum LoopType { none }

    bool scale;
    Vector3 from;
    Vector3 to;
    float delay;
    float time;
    float elapsed;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2)
            table[args[i]] = args[i + 1];
        return table;
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        Launch(target, args, false);
    }

    public static void ScaleTo(GameObject target, Hashtable args)
    {
        Launch(target, args, true);
    }

    static void Launch(GameObject target, Hashtable args, bool scale)
    {
        iTween tween = target.AddComponent<iTween>();
        Vector3 now = scale ? target.transform.localScale : target.transform.position;
        tween.scale = scale;
        tween.from = now;
        tween.to = new Vector3(Read(args, "x", now.x), Read(args, "y", now.y), Read(args, "z", now.z));
        tween.delay = Read(args, "delay", 0f);
        tween.time = Read(args, "time", 1f);
    }

    static float Read(Hashtable args, string key, float fallback)
    {
        return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : fallback;
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        if (elapsed < delay) return;
        // Motion is always linear here and keys other than x, y, z, delay and time are ignored,
        // unlike iTween, which eases out by default.
        float t = time <= 0f ? 1f : Math.Min(1f, (elapsed - delay) / time);
        Vector3 value = t >= 1f ? to : new Vector3(
            from.x + (to.x - from.x) * t,
            from.y + (to.y - from.y) * t,
            from.z + (to.z - from.z) * t);
        if (scale) transform.localScale = value;
        else transform.position = value;
        if (t >= 1f) Destroy(this);
    }
}
