// Stand-in for LeanTween (the tweening library): the tweens the game's scripts start (move, scaleX/Y, rotateAround)
// really run frame by frame on Engine.Ticking, with delay, eases, time scale or not, ping-pong and clamp loops.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds only the eases and loop types the scripts use, whereas LeanTween's own enum has many more;
/// Ease treats any value it doesn't list as linear.
/// </summary>
public enum LeanTweenType
{
    linear, easeOutQuint, easeInOutSine, easeOutBack, easeSpring, easeInOutBounce, once, clamp, pingPong
}

/// <summary>
/// Has only the setters the scripts call, whereas LeanTween's LTDescr offers many more, such as
/// setOnComplete.
/// </summary>
public class LTDescr
{
    internal readonly GameObject target;
    internal readonly float time;
    internal float delay;
    internal float elapsed;
    internal bool started;
    internal bool done;
    internal bool ignoreTimeScale;
    internal LeanTweenType ease = LeanTweenType.linear;
    internal LeanTweenType loopType = LeanTweenType.once;
    internal int roundTrips;               // ping-pong: 0 = forever
    internal Action begin;                 // captures the start value
    internal Action<float> apply;          // eased progress (0 = start, 1 = target) -> value

    internal LTDescr(GameObject target, float time)
    {
        this.target = target;
        this.time = time;
    }

    public LTDescr setEase(LeanTweenType easeType)
    {
        ease = easeType;
        return this;
    }

    public LTDescr setIgnoreTimeScale(bool useUnscaledTime)
    {
        ignoreTimeScale = useUnscaledTime;
        return this;
    }

    public LTDescr setDelay(float delay)
    {
        this.delay = delay;
        return this;
    }

    public LTDescr setLoopPingPong(int loops)
    {
        loopType = LeanTweenType.pingPong;
        roundTrips = loops;
        return this;
    }

    public LTDescr setLoopClamp()
    {
        loopType = LeanTweenType.clamp;
        return this;
    }

    // Advances by dt; returns false once the tween has finished.
    internal bool Advance(float dt)
    {
        if (!started)
        {
            delay -= dt;
            if (delay > 0f)
            {
                return true;
            }
            dt = -delay;
            delay = 0f;
            started = true;
            begin();
        }
        elapsed += dt;
        if (loopType == LeanTweenType.pingPong)
        {
            if (roundTrips > 0 && elapsed >= 2f * roundTrips * time)
            {
                apply(0f);
                return false;
            }
            if (roundTrips == 0)
            {
                elapsed %= 2f * time;
            }
            int leg = (int)Math.Floor(elapsed / time);
            float p = (elapsed - leg * time) / time;
            apply(LeanTween.Ease(ease, leg % 2 == 0 ? p : 1f - p));
            return true;
        }
        if (loopType == LeanTweenType.clamp)
        {
            elapsed %= time;
            apply(LeanTween.Ease(ease, elapsed / time));
            return true;
        }
        if (elapsed >= time)
        {
            apply(1f);
            return false;
        }
        apply(LeanTween.Ease(ease, elapsed / time));
        return true;
    }
}

public static class LeanTween
{
    static readonly List<LTDescr> tweens = new List<LTDescr>();

    static LeanTween()
    {
        Engine.Resetting += () => tweens.Clear();
        Engine.Ticking += Tick;
    }

    public static LTDescr move(GameObject gameObject, Vector3 to, float time)
    {
        Transform t = gameObject.transform;
        Vector3 from = Vector3.zero;
        return Add(new LTDescr(gameObject, time)
        {
            begin = () => from = t.position,
            apply = k => t.position = Lerp(from, to, k)
        });
    }

    public static LTDescr move(RectTransform rectTransform, Vector3 to, float time)
    {
        Vector3 from = Vector3.zero;
        return Add(new LTDescr(rectTransform.gameObject, time)
        {
            begin = () => from = rectTransform.anchoredPosition3D,
            apply = k => rectTransform.anchoredPosition3D = Lerp(from, to, k)
        });
    }

    public static LTDescr scaleX(GameObject gameObject, float to, float time)
    {
        Transform t = gameObject.transform;
        float from = 0f;
        return Add(new LTDescr(gameObject, time)
        {
            begin = () => from = t.localScale.x,
            apply = k =>
            {
                Vector3 s = t.localScale;
                s.x = Lerp(from, to, k);
                t.localScale = s;
            }
        });
    }

    public static LTDescr scaleY(GameObject gameObject, float to, float time)
    {
        Transform t = gameObject.transform;
        float from = 0f;
        return Add(new LTDescr(gameObject, time)
        {
            begin = () => from = t.localScale.y,
            apply = k =>
            {
                Vector3 s = t.localScale;
                s.y = Lerp(from, to, k);
                t.localScale = s;
            }
        });
    }

    // Turns by `degrees` about `axis` (an axis-aligned one, as the scripts use), from the rotation it had when it started.
    public static LTDescr rotateAround(RectTransform rectTransform, Vector3 axis, float degrees, float time)
    {
        Quaternion from = Quaternion.identity;
        Vector3 turn = axis.normalized * degrees;
        return Add(new LTDescr(rectTransform.gameObject, time)
        {
            begin = () => from = rectTransform.rotation,
            apply = k => rectTransform.rotation = from * Quaternion.Euler(turn * k)
        });
    }

    public static void cancel(GameObject gameObject)
    {
        foreach (LTDescr d in tweens)
        {
            if (d.target == gameObject)
            {
                d.done = true;
            }
        }
        tweens.RemoveAll(d => d.done);
    }

    static LTDescr Add(LTDescr d)
    {
        if (d.time <= 0f)
        {
            d.begin();
            d.apply(1f);
        }
        else
        {
            tweens.Add(d);
        }
        return d;
    }

    static void Tick()
    {
        foreach (LTDescr d in tweens.ToArray())
        {
            if (d.done)
            {
                continue;
            }
            if (d.target == null)
            {
                d.done = true;
                continue;
            }
            d.done = !d.Advance(d.ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime);
        }
        tweens.RemoveAll(d => d.done);
    }

    static float Lerp(float a, float b, float k)
    {
        return k == 1f ? b : a + (b - a) * k;
    }

    static Vector3 Lerp(Vector3 a, Vector3 b, float k)
    {
        return k == 1f ? b : a + (b - a) * k;
    }

    // Progress 0..1 -> eased progress (0 at 0, 1 at 1; some overshoot in between).
    internal static float Ease(LeanTweenType type, float t)
    {
        switch (type)
        {
            case LeanTweenType.easeOutQuint:
                return 1f - (float)Math.Pow(1f - t, 5);
            case LeanTweenType.easeInOutSine:
                return (1f - (float)Math.Cos(Math.PI * t)) / 2f;
            case LeanTweenType.easeOutBack:
            {
                const float c1 = 1.70158f;
                float u = t - 1f;
                return 1f + (c1 + 1f) * u * u * u + c1 * u * u;
            }
            case LeanTweenType.easeSpring:
                return ((float)Math.Sin(t * Math.PI * (0.2f + 2.5f * t * t * t)) * (float)Math.Pow(1f - t, 2.2f) + t)
                    * (1f + 1.2f * (1f - t));
            case LeanTweenType.easeInOutBounce:
                return t < 0.5f ? (1f - BounceOut(1f - 2f * t)) / 2f : (1f + BounceOut(2f * t - 1f)) / 2f;
            default:
                return t;
        }
    }

    static float BounceOut(float t)
    {
        const float n = 7.5625f, d = 2.75f;
        if (t < 1f / d)
        {
            return n * t * t;
        }
        if (t < 2f / d)
        {
            t -= 1.5f / d;
            return n * t * t + 0.75f;
        }
        if (t < 2.5f / d)
        {
            t -= 2.25f / d;
            return n * t * t + 0.9375f;
        }
        t -= 2.625f / d;
        return n * t * t + 0.984375f;
    }
}
