// Stand-in for the LeanTween motion library: moveLocalX/Y, moveLocal, scale, isTweening, setEase
// and setDelay. A tween starts after its delay from the value at that moment and ends exactly on
// its target after its time, in scaled game time; the ease shapes the values between.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Keeps all tweens in one static list that Step advances once a frame. It drops a tween when it
/// lands or its target is destroyed, and sets only the chosen axes of local position or scale. This
/// stub's enum has ten ease types, while LeanTween's has many more.
/// </summary>
public enum LeanTweenType {
    linear, easeInCirc, easeInCubic, easeInOutBack, easeInOutCirc, easeInOutExpo, easeInOutQuad,
    easeInOutSine, easeOutElastic, easeOutQuint
}

public class LTDescr {
    internal GameObject target;
    internal bool scale;
    internal bool[] axes;
    internal Vector3 from;
    internal Vector3 to;
    internal float time;
    internal float delay;
    internal float passed;
    internal bool begun;
    internal LeanTweenType ease = LeanTweenType.linear;

    public LTDescr setEase(LeanTweenType easeType) {
        ease = easeType;
        return this;
    }

    public LTDescr setDelay(float delay) {
        this.delay = delay;
        return this;
    }

    internal Vector3 value {
        get { return scale ? target.transform.localScale : target.transform.localPosition; }
        set {
            if (scale) {
                target.transform.localScale = value;
            } else {
                target.transform.localPosition = value;
            }
        }
    }

    /// <summary>
    /// Moves the tweened axes; true once the tween has landed on its target.
    /// </summary>
    internal bool Advance(float dt) {
        passed += dt;
        if (passed < delay) {
            return false;
        }
        if (!begun) {
            begun = true;
            from = value;
        }
        float t = time <= 0 ? 1 : Math.Min(1, (passed - delay) / time);
        float k = t >= 1 ? 1 : Shape(t);
        Vector3 v = value;
        v.x = !axes[0] ? v.x : t >= 1 ? to.x : from.x + (to.x - from.x) * k;
        v.y = !axes[1] ? v.y : t >= 1 ? to.y : from.y + (to.y - from.y) * k;
        v.z = !axes[2] ? v.z : t >= 1 ? to.z : from.z + (to.z - from.z) * k;
        value = v;
        return t >= 1;
    }

    float Shape(float t) {
        const double back = 1.70158 * 1.525;
        switch (ease) {
        case LeanTweenType.easeInCirc:
            return (float) (1 - Math.Sqrt(1 - t * t));
        case LeanTweenType.easeInCubic:
            return t * t * t;
        case LeanTweenType.easeInOutBack:
            return (float) (t < 0.5
                ? Math.Pow(2 * t, 2) * ((back + 1) * 2 * t - back) / 2
                : (Math.Pow(2 * t - 2, 2) * ((back + 1) * (2 * t - 2) + back) + 2) / 2);
        case LeanTweenType.easeInOutCirc:
            return (float) (t < 0.5
                ? (1 - Math.Sqrt(1 - Math.Pow(2 * t, 2))) / 2
                : (Math.Sqrt(1 - Math.Pow(-2 * t + 2, 2)) + 1) / 2);
        case LeanTweenType.easeInOutExpo:
            return (float) (t < 0.5 ? Math.Pow(2, 20 * t - 10) / 2 : (2 - Math.Pow(2, -20 * t + 10)) / 2);
        case LeanTweenType.easeInOutQuad:
            return t < 0.5 ? 2 * t * t : 1 - (float) Math.Pow(-2 * t + 2, 2) / 2;
        case LeanTweenType.easeInOutSine:
            return (float) (-(Math.Cos(Math.PI * t) - 1) / 2);
        case LeanTweenType.easeOutElastic:
            return (float) (Math.Pow(2, -10 * t) * Math.Sin((t * 10 - 0.75) * (2 * Math.PI / 3)) + 1);
        case LeanTweenType.easeOutQuint:
            return 1 - (float) Math.Pow(1 - t, 5);
        default:
            return t;
        }
    }
}

public static class LeanTween {
    static List<LTDescr> tweens = new List<LTDescr>();

    static LTDescr Add(GameObject gameObject, Vector3 to, float time, bool scale, bool x, bool y, bool z) {
        LTDescr d = new LTDescr();
        d.target = gameObject;
        d.to = to;
        d.time = time;
        d.scale = scale;
        d.axes = new[] { x, y, z };
        tweens.Add(d);
        return d;
    }

    public static LTDescr moveLocalX(GameObject gameObject, float to, float time) {
        return Add(gameObject, new Vector3(to, 0, 0), time, false, true, false, false);
    }

    public static LTDescr moveLocalY(GameObject gameObject, float to, float time) {
        return Add(gameObject, new Vector3(0, to, 0), time, false, false, true, false);
    }

    public static LTDescr moveLocal(GameObject gameObject, Vector3 to, float time) {
        return Add(gameObject, to, time, false, true, true, true);
    }

    public static LTDescr scale(GameObject gameObject, Vector3 to, float time) {
        return Add(gameObject, to, time, true, true, true, true);
    }

    /// <summary>
    /// True while a tween on the object waits for its delay or runs; false for null.
    /// </summary>
    public static bool isTweening(GameObject gameObject) {
        return gameObject != null && tweens.Any(d => d.target == gameObject);
    }

    /// <summary>
    /// Called by the engine stand-in once a frame, after the Invoke timers.
    /// </summary>
    internal static void Step(float dt) {
        foreach (LTDescr d in tweens.ToList()) {
            if (!d.target || d.Advance(dt)) {
                tweens.Remove(d);
            }
        }
    }
}
