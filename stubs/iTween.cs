// Stand-in for the iTween tween library (outside code, not on any package registry): Hash, ScaleTo and
// MoveFrom with the ease types the scripts name. Each tween is a component on its target that runs on
// the game clock; a new tween of the same kind on an object replaces the running one.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear, easeInOutQuad, easeOutExpo, spring }

    bool scale;
    Vector3 from, to;
    float time, delay, elapsed;
    EaseType ease;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable hash = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2)
            hash[args[i]] = args[i + 1];
        return hash;
    }

    /// <summary>Moves localScale x and y to the given values.</summary>
    public static void ScaleTo(GameObject target, Hashtable args)
    {
        Vector3 now = target.transform.localScale;
        Begin(target, true, now, new Vector3(Number(args, "x", now.x), Number(args, "y", now.y), now.z), args);
    }

    /// <summary>Puts localPosition.x at the given x and moves it back to where it was.</summary>
    public static void MoveFrom(GameObject target, Hashtable args)
    {
        Vector3 now = target.transform.localPosition;
        Vector3 start = new Vector3(Number(args, "x", now.x), now.y, now.z);
        target.transform.localPosition = start;
        Begin(target, false, start, now, args);
    }

    static void Begin(GameObject target, bool scale, Vector3 from, Vector3 to, Hashtable args)
    {
        foreach (iTween running in target.components.OfType<iTween>().Where(t => t.scale == scale).ToList())
            Destroy(running);
        iTween tween = target.AddComponent<iTween>();
        tween.scale = scale;
        tween.from = from;
        tween.to = to;
        tween.time = Number(args, "time", 1f);
        tween.delay = Number(args, "delay", 0f);
        tween.ease = args.ContainsKey("easeType") ? (EaseType)args["easeType"] : EaseType.easeOutExpo;
    }

    static float Number(Hashtable args, string key, float fallback)
    {
        return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : fallback;
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        if (elapsed < delay)
            return;
        float t = time <= 0f ? 1f : Math.Min(1f, (elapsed - delay) / time);
        Vector3 value = from + (to - from) * Ease(t);
        if (scale)
            transform.localScale = value;
        else
            transform.localPosition = value;
        if (t >= 1f)
            Destroy(this);
    }

    float Ease(float t)
    {
        switch (ease)
        {
            case EaseType.easeInOutQuad:
                return t < 0.5f ? 2f * t * t : 1f - (2f - 2f * t) * (2f - 2f * t) / 2f;
            case EaseType.easeOutExpo:
                return t >= 1f ? 1f : 1f - (float)Math.Pow(2, -10 * t);
            case EaseType.spring:
                // Overshoots the end a little before settling on it.
                return 1f + 2.7f * (t - 1f) * (t - 1f) * (t - 1f) + 1.7f * (t - 1f) * (t - 1f);
            default:
                return t;
        }
    }
}
