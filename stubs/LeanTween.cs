// A replacement for LeanTween: tweens that run on the engine stand-in's frames.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public enum LeanTweenType { linear, easeOutQuad, easeInCubic, easeInCirc, easeOutCirc, easeInOutCirc, punch }

public class LTDescr
{
    internal GameObject go;
    internal float time, delay, passed;
    internal int runs = 1;
    internal bool dead, begun;
    internal Action begin, complete;
    internal Action<float> apply, update;
    LeanTweenType ease;

    public LTDescr setDelay(float delay) { this.delay = delay; return this; }
    public LTDescr setOnComplete(Action onComplete) { complete = onComplete; return this; }
    public LTDescr setOnUpdate(Action<float> onUpdate) { update = onUpdate; return this; }
    // Every loop here starts again from the start, so clamp is the only kind.
    public LTDescr setLoopClamp() => this;
    public LTDescr setLoopCount(int loopCount) { runs = Math.Max(1, loopCount); return this; }
    public LTDescr setEase(LeanTweenType easeType) { ease = easeType; return this; }
    public LTDescr setEasePunch() => setEase(LeanTweenType.punch);
    public LTDescr setEaseInCubic() => setEase(LeanTweenType.easeInCubic);
    public LTDescr setEaseInCirc() => setEase(LeanTweenType.easeInCirc);
    public LTDescr setEaseOutCirc() => setEase(LeanTweenType.easeOutCirc);
    public LTDescr setEaseInOutCirc() => setEase(LeanTweenType.easeInOutCirc);

    // The share of the way from the start value to the end value at time t (0..1).
    static float Ease(LeanTweenType e, float t) => e switch
    {
        LeanTweenType.easeOutQuad => t * (2 - t),
        LeanTweenType.easeInCubic => t * t * t,
        LeanTweenType.easeInCirc => 1 - MathF.Sqrt(1 - t * t),
        LeanTweenType.easeOutCirc => MathF.Sqrt(1 - (t - 1) * (t - 1)),
        LeanTweenType.easeInOutCirc => t < 0.5f ? (1 - MathF.Sqrt(1 - 4 * t * t)) / 2 : (1 + MathF.Sqrt(1 - (2 - 2 * t) * (2 - 2 * t))) / 2,
        // Out to the end value and back, wobbling, to rest at the start.
        LeanTweenType.punch => MathF.Sin(3 * MathF.PI * t) * (1 - t) * 1.2f,
        _ => t
    };

    internal void Tick()
    {
        if ((object)go != null && !go) { dead = true; return; }
        passed += GameLoop.FrameTime;
        float run = passed - delay;
        if (run < -1e-4f) return;
        if (!begun) { begun = true; begin?.Invoke(); }
        float t = run >= time - 1e-4f ? 1 : Math.Max(0, run / time);
        apply(Ease(ease, t));
        if (t < 1) return;
        if (--runs > 0) { passed = delay; return; }
        dead = true;
        complete?.Invoke();
    }
}

public static class LeanTween
{
    internal static readonly List<LTDescr> tweens = new List<LTDescr>();

    // Start values are read when the tween starts, after its delay.
    static LTDescr Add(GameObject go, float time, Action begin, Action<float> apply)
    {
        var d = new LTDescr { go = go, time = time, begin = begin, apply = apply };
        tweens.Add(d);
        return d;
    }

    internal static void Update()
    {
        foreach (var d in tweens.ToArray())
        {
            if (d.dead) continue;
            try { d.Tick(); }
            catch (Exception e) { d.dead = true; Debug.LogException(e); }
        }
        tweens.RemoveAll(d => d.dead);
    }

    static LTDescr Tween(GameObject go, float to, float time, Func<float> get, Action<float> set)
    {
        float from = 0;
        return Add(go, time, () => from = get(), k => set(from + (to - from) * k));
    }

    static LTDescr Tween(GameObject go, Vector3 to, float time, Func<Vector3> get, Action<Vector3> set)
    {
        var from = Vector3.zero;
        return Add(go, time, () => from = get(), k => set(from + (to - from) * k));
    }

    // The alpha of the Graphic on that object.
    public static LTDescr alpha(RectTransform rectTrans, float to, float time)
    {
        var g = rectTrans.GetComponent<Graphic>();
        return Tween(rectTrans.gameObject, to, time, () => g ? g.color.a : 0, a => { if (g) g.color.a = a; });
    }

    public static LTDescr moveX(RectTransform rectTrans, float to, float time) =>
        Tween(rectTrans.gameObject, to, time, () => rectTrans.anchoredPosition.x, x => rectTrans.anchoredPosition = new Vector2(x, rectTrans.anchoredPosition.y));

    public static LTDescr moveY(RectTransform rectTrans, float to, float time) =>
        Tween(rectTrans.gameObject, to, time, () => rectTrans.anchoredPosition.y, y => rectTrans.anchoredPosition = new Vector2(rectTrans.anchoredPosition.x, y));

    public static LTDescr move(GameObject gameObject, Vector3 to, float time) =>
        Tween(gameObject, to, time, () => gameObject.transform.position, p => gameObject.transform.position = p);

    public static LTDescr move(GameObject gameObject, LTBezierPath to, float time) =>
        Add(gameObject, time, null, k => gameObject.transform.position = to.point(k));

    public static LTDescr scale(GameObject gameObject, Vector3 to, float time) =>
        Tween(gameObject, to, time, () => gameObject.transform.localScale, v => gameObject.transform.localScale = v);

    public static LTDescr scaleX(GameObject gameObject, float to, float time)
    {
        var tr = gameObject.transform;
        return Tween(gameObject, to, time, () => tr.localScale.x, x => tr.localScale = new Vector3(x, tr.localScale.y, tr.localScale.z));
    }

    public static LTDescr value(GameObject gameObject, Action<float> callOnUpdate, float from, float to, float time)
    {
        var d = value(from, to, time);
        d.go = gameObject;
        d.update = callOnUpdate;
        return d;
    }

    // The value goes to the setOnUpdate callback.
    public static LTDescr value(float from, float to, float time)
    {
        LTDescr d = null;
        return d = Add(null, time, null, k => d.update?.Invoke(from + (to - from) * k));
    }

    // Drops the object's tweens; their callbacks do not run.
    public static void cancel(GameObject gameObject)
    {
        foreach (var d in tweens)
            if ((object)d.go == gameObject) d.dead = true;
    }
}

public class LTBezierPath
{
    readonly Vector3[] pts;

    // Points in groups of four, one cubic curve each, in LeanTween's order: start point, end
    // control, start control, end point.
    public LTBezierPath(Vector3[] pts_) { pts = pts_; }

    // t from 0 to 1 runs over the curves one after the other, each taking an equal share.
    public Vector3 point(float ratio)
    {
        int n = pts.Length / 4, i = Math.Min((int)(Math.Clamp(ratio, 0, 1) * n), n - 1);
        float t = Math.Clamp(ratio, 0, 1) * n - i, u = 1 - t;
        return pts[4 * i] * (u * u * u) + pts[4 * i + 2] * (3 * u * u * t) + pts[4 * i + 1] * (3 * u * t * t) + pts[4 * i + 3] * (t * t * t);
    }
}
