// Stand-in for the outside Elements library: written for this project from its callers, not the library's own code.
using System;

namespace Elements.Core;

public static partial class MathX
{
    // Easing curves in the start/change/duration form: at time t the value is
    // start + change * curve(t / duration), so with the defaults (0, 1, 1) t = 0 gives 0 and t = 1
    // gives 1. Time is not clamped; curves are extrapolated outside 0..duration.

    /// <summary>Ease-in curve following a quarter sine wave, accelerating from the start.</summary>
    public static float EaseInSineFloat(float t, float start = 0f, float change = 1f, float duration = 1f)
    {
        float x = t / duration;
        return start + change * (1 - Cos(x * PI / 2));
    }

    /// <summary>Ease-out curve following a quarter sine wave, decelerating into the end.</summary>
    public static float EaseOutSineFloat(float t, float start = 0f, float change = 1f, float duration = 1f)
    {
        float x = t / duration;
        return start + change * (Sin(x * PI / 2));
    }

    /// <summary>Ease-in-out curve following a quarter sine wave, accelerating, then decelerating.</summary>
    public static float EaseInOutSineFloat(float t, float start = 0f, float change = 1f, float duration = 1f)
    {
        float x = t / duration;
        return start + change * (-(Cos(PI * x) - 1) / 2);
    }

    /// <summary>Ease-in curve following t², accelerating from the start.</summary>
    public static float EaseInQuadraticFloat(float t, float start = 0f, float change = 1f, float duration = 1f)
    {
        float x = t / duration;
        return start + change * (x * x);
    }

    /// <summary>Ease-out curve following t², decelerating into the end.</summary>
    public static float EaseOutQuadraticFloat(float t, float start = 0f, float change = 1f, float duration = 1f)
    {
        float x = t / duration;
        return start + change * (1 - (1 - x) * (1 - x));
    }

    /// <summary>Ease-in-out curve following t², accelerating, then decelerating.</summary>
    public static float EaseInOutQuadraticFloat(float t, float start = 0f, float change = 1f, float duration = 1f)
    {
        float x = t / duration;
        return start + change * (x < 0.5f ? 2 * x * x : 1 - Pow(-2 * x + 2, 2) / 2);
    }

    /// <summary>Ease-in curve following t³, accelerating from the start.</summary>
    public static float EaseInCubicFloat(float t, float start = 0f, float change = 1f, float duration = 1f)
    {
        float x = t / duration;
        return start + change * (x * x * x);
    }

    /// <summary>Ease-out curve following t³, decelerating into the end.</summary>
    public static float EaseOutCubicFloat(float t, float start = 0f, float change = 1f, float duration = 1f)
    {
        float x = t / duration;
        return start + change * (1 - Pow(1 - x, 3));
    }

    /// <summary>Ease-in-out curve following t³, accelerating, then decelerating.</summary>
    public static float EaseInOutCubicFloat(float t, float start = 0f, float change = 1f, float duration = 1f)
    {
        float x = t / duration;
        return start + change * (x < 0.5f ? 4 * x * x * x : 1 - Pow(-2 * x + 2, 3) / 2);
    }

    /// <summary>Ease-in curve following t⁴, accelerating from the start.</summary>
    public static float EaseInQuarticFloat(float t, float start = 0f, float change = 1f, float duration = 1f)
    {
        float x = t / duration;
        return start + change * (x * x * x * x);
    }

    /// <summary>Ease-out curve following t⁴, decelerating into the end.</summary>
    public static float EaseOutQuarticFloat(float t, float start = 0f, float change = 1f, float duration = 1f)
    {
        float x = t / duration;
        return start + change * (1 - Pow(1 - x, 4));
    }

    /// <summary>Ease-in-out curve following t⁴, accelerating, then decelerating.</summary>
    public static float EaseInOutQuarticFloat(float t, float start = 0f, float change = 1f, float duration = 1f)
    {
        float x = t / duration;
        return start + change * (x < 0.5f ? 8 * x * x * x * x : 1 - Pow(-2 * x + 2, 4) / 2);
    }

    /// <summary>Ease-in curve following t⁵, accelerating from the start.</summary>
    public static float EaseInQuinticFloat(float t, float start = 0f, float change = 1f, float duration = 1f)
    {
        float x = t / duration;
        return start + change * (x * x * x * x * x);
    }

    /// <summary>Ease-out curve following t⁵, decelerating into the end.</summary>
    public static float EaseOutQuinticFloat(float t, float start = 0f, float change = 1f, float duration = 1f)
    {
        float x = t / duration;
        return start + change * (1 - Pow(1 - x, 5));
    }

    /// <summary>Ease-in-out curve following t⁵, accelerating, then decelerating.</summary>
    public static float EaseInOutQuinticFloat(float t, float start = 0f, float change = 1f, float duration = 1f)
    {
        float x = t / duration;
        return start + change * (x < 0.5f ? 16 * x * x * x * x * x : 1 - Pow(-2 * x + 2, 5) / 2);
    }

    /// <summary>Ease-in curve following 2^(10(t-1)), accelerating from the start.</summary>
    public static float EaseInExponentialFloat(float t, float start = 0f, float change = 1f, float duration = 1f)
    {
        float x = t / duration;
        return start + change * (x <= 0 ? 0 : Pow(2, 10 * x - 10));
    }

    /// <summary>Ease-out curve following 2^(10(t-1)), decelerating into the end.</summary>
    public static float EaseOutExponentialFloat(float t, float start = 0f, float change = 1f, float duration = 1f)
    {
        float x = t / duration;
        return start + change * (x >= 1 ? 1 : 1 - Pow(2, -10 * x));
    }

    /// <summary>Ease-in-out curve following 2^(10(t-1)), accelerating, then decelerating.</summary>
    public static float EaseInOutExponentialFloat(float t, float start = 0f, float change = 1f, float duration = 1f)
    {
        float x = t / duration;
        return start + change * (x <= 0 ? 0 : x >= 1 ? 1 : x < 0.5f ? Pow(2, 20 * x - 10) / 2 : (2 - Pow(2, -20 * x + 10)) / 2);
    }

    /// <summary>Ease-in curve following a quarter circle, accelerating from the start.</summary>
    public static float EaseInCircularFloat(float t, float start = 0f, float change = 1f, float duration = 1f)
    {
        float x = t / duration;
        return start + change * (1 - Sqrt(1 - x * x));
    }

    /// <summary>Ease-out curve following a quarter circle, decelerating into the end.</summary>
    public static float EaseOutCircularFloat(float t, float start = 0f, float change = 1f, float duration = 1f)
    {
        float x = t / duration;
        return start + change * (Sqrt(1 - (x - 1) * (x - 1)));
    }

    /// <summary>Ease-in-out curve following a quarter circle, accelerating, then decelerating.</summary>
    public static float EaseInOutCircularFloat(float t, float start = 0f, float change = 1f, float duration = 1f)
    {
        float x = t / duration;
        return start + change * (x < 0.5f ? (1 - Sqrt(1 - 4 * x * x)) / 2 : (Sqrt(1 - Pow(-2 * x + 2, 2)) + 1) / 2);
    }

    /// <summary>Ease-in curve like a ball bouncing to rest, accelerating from the start.</summary>
    public static float EaseInBounceFloat(float t, float start = 0f, float change = 1f, float duration = 1f)
    {
        float x = t / duration;
        return start + change * (1 - BounceOut(1 - x));
    }

    /// <summary>Ease-out curve like a ball bouncing to rest, decelerating into the end.</summary>
    public static float EaseOutBounceFloat(float t, float start = 0f, float change = 1f, float duration = 1f)
    {
        float x = t / duration;
        return start + change * (BounceOut(x));
    }

    /// <summary>Ease-in-out curve like a ball bouncing to rest, accelerating, then decelerating.</summary>
    public static float EaseInOutBounceFloat(float t, float start = 0f, float change = 1f, float duration = 1f)
    {
        float x = t / duration;
        return start + change * (x < 0.5f ? (1 - BounceOut(1 - 2 * x)) / 2 : (1 + BounceOut(2 * x - 1)) / 2);
    }

    /// <summary>
    /// Ease-in curve: a decaying sine wave that overshoots like a spring. <paramref name="amplitude"/> is the peak size (below |change| it is
    /// raised to |change|) and <paramref name="period"/> the wave length in time units (0 means 0.3 of
    /// the duration).
    /// </summary>
    public static float EaseInElasticFloat(float t, float start = 0f, float change = 1f, float duration = 1f, float amplitude = 0f, float period = 0f)
    {
        if (t == 0)
            return start;
        float x = t / duration;
        if (x == 1)
            return start + change;
        ElasticShape(change, duration * 0.3f, ref amplitude, ref period, out float shift);
        x -= 1;
        return -(amplitude * Pow(2, 10 * x) * Sin((x * duration - shift) * 2 * PI / period)) + start;
    }

    /// <summary>Ease-out curve: a decaying sine wave that overshoots like a spring; the parameters are as for <see cref="EaseInElasticFloat"/>.</summary>
    public static float EaseOutElasticFloat(float t, float start = 0f, float change = 1f, float duration = 1f, float amplitude = 0f, float period = 0f)
    {
        if (t == 0)
            return start;
        float x = t / duration;
        if (x == 1)
            return start + change;
        ElasticShape(change, duration * 0.3f, ref amplitude, ref period, out float shift);
        return amplitude * Pow(2, -10 * x) * Sin((x * duration - shift) * 2 * PI / period) + change + start;
    }

    /// <summary>Ease-in-out curve: a decaying sine wave that overshoots like a spring; the parameters are as for <see cref="EaseInElasticFloat"/> (0 period means 0.45 of the duration).</summary>
    public static float EaseInOutElasticFloat(float t, float start = 0f, float change = 1f, float duration = 1f, float amplitude = 0f, float period = 0f)
    {
        if (t == 0)
            return start;
        float x = t / (duration / 2);
        if (x == 2)
            return start + change;
        ElasticShape(change, duration * 0.45f, ref amplitude, ref period, out float shift);
        x -= 1;
        float wave = amplitude * Sin((x * duration - shift) * 2 * PI / period);
        return x < 0 ? -0.5f * Pow(2, 10 * x) * wave + start : 0.5f * Pow(2, -10 * x) * wave + change + start;
    }

    static void ElasticShape(float change, float defaultPeriod, ref float amplitude, ref float period, out float shift)
    {
        if (period == 0)
            period = defaultPeriod;
        if (amplitude < Math.Abs(change))
        {
            amplitude = change;
            shift = period / 4;
        }
        else
        {
            shift = period / (2 * PI) * Asin(change / amplitude);
        }
    }

    /// <summary>Ease-in curve with a rebound. <paramref name="amplitude"/> sets how far it pulls back before the start (0 gives a plain cubic; 1.70158 pulls back 10%).</summary>
    public static float EaseInReboundFloat(float t, float start = 0f, float change = 1f, float duration = 1f, float amplitude = 1.70158f)
    {
        float x = t / duration;
        return change * x * x * ((amplitude + 1) * x - amplitude) + start;
    }

    /// <summary>Ease-out curve with a rebound, overshooting the end before settling; the parameters are as for <see cref="EaseInReboundFloat"/>.</summary>
    public static float EaseOutReboundFloat(float t, float start = 0f, float change = 1f, float duration = 1f, float amplitude = 1.70158f)
    {
        float x = t / duration - 1;
        return change * (x * x * ((amplitude + 1) * x + amplitude) + 1) + start;
    }

    /// <summary>Ease-in-out curve with a rebound, pulling back at the start and overshooting the end; the parameters are as for <see cref="EaseInReboundFloat"/>.</summary>
    public static float EaseInOutReboundFloat(float t, float start = 0f, float change = 1f, float duration = 1f, float amplitude = 1.70158f)
    {
        float s = amplitude * 1.525f;
        float x = t / (duration / 2);
        if (x < 1)
            return change / 2 * (x * x * ((s + 1) * x - s)) + start;
        x -= 2;
        return change / 2 * (x * x * ((s + 1) * x + s) + 2) + start;
    }

    static float BounceOut(float x)
    {
        const float n = 7.5625f;
        const float d = 2.75f;
        if (x < 1 / d)
            return n * x * x;
        if (x < 2 / d)
            return n * (x -= 1.5f / d) * x + 0.75f;
        if (x < 2.5f / d)
            return n * (x -= 2.25f / d) * x + 0.9375f;
        return n * (x -= 2.625f / d) * x + 0.984375f;
    }

    /// <summary>Ease-in curve following a quarter sine wave, accelerating from the start.</summary>
    public static double EaseInSineDouble(double t, double start = 0.0, double change = 1.0, double duration = 1.0)
    {
        double x = t / duration;
        return start + change * (1 - Cos(x * Math.PI / 2));
    }

    /// <summary>Ease-out curve following a quarter sine wave, decelerating into the end.</summary>
    public static double EaseOutSineDouble(double t, double start = 0.0, double change = 1.0, double duration = 1.0)
    {
        double x = t / duration;
        return start + change * (Sin(x * Math.PI / 2));
    }

    /// <summary>Ease-in-out curve following a quarter sine wave, accelerating, then decelerating.</summary>
    public static double EaseInOutSineDouble(double t, double start = 0.0, double change = 1.0, double duration = 1.0)
    {
        double x = t / duration;
        return start + change * (-(Cos(Math.PI * x) - 1) / 2);
    }

    /// <summary>Ease-in curve following t², accelerating from the start.</summary>
    public static double EaseInQuadraticDouble(double t, double start = 0.0, double change = 1.0, double duration = 1.0)
    {
        double x = t / duration;
        return start + change * (x * x);
    }

    /// <summary>Ease-out curve following t², decelerating into the end.</summary>
    public static double EaseOutQuadraticDouble(double t, double start = 0.0, double change = 1.0, double duration = 1.0)
    {
        double x = t / duration;
        return start + change * (1 - (1 - x) * (1 - x));
    }

    /// <summary>Ease-in-out curve following t², accelerating, then decelerating.</summary>
    public static double EaseInOutQuadraticDouble(double t, double start = 0.0, double change = 1.0, double duration = 1.0)
    {
        double x = t / duration;
        return start + change * (x < 0.5 ? 2 * x * x : 1 - Pow(-2 * x + 2, 2) / 2);
    }

    /// <summary>Ease-in curve following t³, accelerating from the start.</summary>
    public static double EaseInCubicDouble(double t, double start = 0.0, double change = 1.0, double duration = 1.0)
    {
        double x = t / duration;
        return start + change * (x * x * x);
    }

    /// <summary>Ease-out curve following t³, decelerating into the end.</summary>
    public static double EaseOutCubicDouble(double t, double start = 0.0, double change = 1.0, double duration = 1.0)
    {
        double x = t / duration;
        return start + change * (1 - Pow(1 - x, 3));
    }

    /// <summary>Ease-in-out curve following t³, accelerating, then decelerating.</summary>
    public static double EaseInOutCubicDouble(double t, double start = 0.0, double change = 1.0, double duration = 1.0)
    {
        double x = t / duration;
        return start + change * (x < 0.5 ? 4 * x * x * x : 1 - Pow(-2 * x + 2, 3) / 2);
    }

    /// <summary>Ease-in curve following t⁴, accelerating from the start.</summary>
    public static double EaseInQuarticDouble(double t, double start = 0.0, double change = 1.0, double duration = 1.0)
    {
        double x = t / duration;
        return start + change * (x * x * x * x);
    }

    /// <summary>Ease-out curve following t⁴, decelerating into the end.</summary>
    public static double EaseOutQuarticDouble(double t, double start = 0.0, double change = 1.0, double duration = 1.0)
    {
        double x = t / duration;
        return start + change * (1 - Pow(1 - x, 4));
    }

    /// <summary>Ease-in-out curve following t⁴, accelerating, then decelerating.</summary>
    public static double EaseInOutQuarticDouble(double t, double start = 0.0, double change = 1.0, double duration = 1.0)
    {
        double x = t / duration;
        return start + change * (x < 0.5 ? 8 * x * x * x * x : 1 - Pow(-2 * x + 2, 4) / 2);
    }

    /// <summary>Ease-in curve following t⁵, accelerating from the start.</summary>
    public static double EaseInQuinticDouble(double t, double start = 0.0, double change = 1.0, double duration = 1.0)
    {
        double x = t / duration;
        return start + change * (x * x * x * x * x);
    }

    /// <summary>Ease-out curve following t⁵, decelerating into the end.</summary>
    public static double EaseOutQuinticDouble(double t, double start = 0.0, double change = 1.0, double duration = 1.0)
    {
        double x = t / duration;
        return start + change * (1 - Pow(1 - x, 5));
    }

    /// <summary>Ease-in-out curve following t⁵, accelerating, then decelerating.</summary>
    public static double EaseInOutQuinticDouble(double t, double start = 0.0, double change = 1.0, double duration = 1.0)
    {
        double x = t / duration;
        return start + change * (x < 0.5 ? 16 * x * x * x * x * x : 1 - Pow(-2 * x + 2, 5) / 2);
    }

    /// <summary>Ease-in curve following 2^(10(t-1)), accelerating from the start.</summary>
    public static double EaseInExponentialDouble(double t, double start = 0.0, double change = 1.0, double duration = 1.0)
    {
        double x = t / duration;
        return start + change * (x <= 0 ? 0 : Pow(2, 10 * x - 10));
    }

    /// <summary>Ease-out curve following 2^(10(t-1)), decelerating into the end.</summary>
    public static double EaseOutExponentialDouble(double t, double start = 0.0, double change = 1.0, double duration = 1.0)
    {
        double x = t / duration;
        return start + change * (x >= 1 ? 1 : 1 - Pow(2, -10 * x));
    }

    /// <summary>Ease-in-out curve following 2^(10(t-1)), accelerating, then decelerating.</summary>
    public static double EaseInOutExponentialDouble(double t, double start = 0.0, double change = 1.0, double duration = 1.0)
    {
        double x = t / duration;
        return start + change * (x <= 0 ? 0 : x >= 1 ? 1 : x < 0.5 ? Pow(2, 20 * x - 10) / 2 : (2 - Pow(2, -20 * x + 10)) / 2);
    }

    /// <summary>Ease-in curve following a quarter circle, accelerating from the start.</summary>
    public static double EaseInCircularDouble(double t, double start = 0.0, double change = 1.0, double duration = 1.0)
    {
        double x = t / duration;
        return start + change * (1 - Sqrt(1 - x * x));
    }

    /// <summary>Ease-out curve following a quarter circle, decelerating into the end.</summary>
    public static double EaseOutCircularDouble(double t, double start = 0.0, double change = 1.0, double duration = 1.0)
    {
        double x = t / duration;
        return start + change * (Sqrt(1 - (x - 1) * (x - 1)));
    }

    /// <summary>Ease-in-out curve following a quarter circle, accelerating, then decelerating.</summary>
    public static double EaseInOutCircularDouble(double t, double start = 0.0, double change = 1.0, double duration = 1.0)
    {
        double x = t / duration;
        return start + change * (x < 0.5 ? (1 - Sqrt(1 - 4 * x * x)) / 2 : (Sqrt(1 - Pow(-2 * x + 2, 2)) + 1) / 2);
    }

    /// <summary>Ease-in curve like a ball bouncing to rest, accelerating from the start.</summary>
    public static double EaseInBounceDouble(double t, double start = 0.0, double change = 1.0, double duration = 1.0)
    {
        double x = t / duration;
        return start + change * (1 - BounceOut(1 - x));
    }

    /// <summary>Ease-out curve like a ball bouncing to rest, decelerating into the end.</summary>
    public static double EaseOutBounceDouble(double t, double start = 0.0, double change = 1.0, double duration = 1.0)
    {
        double x = t / duration;
        return start + change * (BounceOut(x));
    }

    /// <summary>Ease-in-out curve like a ball bouncing to rest, accelerating, then decelerating.</summary>
    public static double EaseInOutBounceDouble(double t, double start = 0.0, double change = 1.0, double duration = 1.0)
    {
        double x = t / duration;
        return start + change * (x < 0.5 ? (1 - BounceOut(1 - 2 * x)) / 2 : (1 + BounceOut(2 * x - 1)) / 2);
    }

    /// <summary>
    /// Ease-in curve: a decaying sine wave that overshoots like a spring. <paramref name="amplitude"/> is the peak size (below |change| it is
    /// raised to |change|) and <paramref name="period"/> the wave length in time units (0 means 0.3 of
    /// the duration).
    /// </summary>
    public static double EaseInElasticDouble(double t, double start = 0.0, double change = 1.0, double duration = 1.0, double amplitude = 0.0, double period = 0.0)
    {
        if (t == 0)
            return start;
        double x = t / duration;
        if (x == 1)
            return start + change;
        ElasticShape(change, duration * 0.3, ref amplitude, ref period, out double shift);
        x -= 1;
        return -(amplitude * Pow(2, 10 * x) * Sin((x * duration - shift) * 2 * Math.PI / period)) + start;
    }

    /// <summary>Ease-out curve: a decaying sine wave that overshoots like a spring; the parameters are as for <see cref="EaseInElasticDouble"/>.</summary>
    public static double EaseOutElasticDouble(double t, double start = 0.0, double change = 1.0, double duration = 1.0, double amplitude = 0.0, double period = 0.0)
    {
        if (t == 0)
            return start;
        double x = t / duration;
        if (x == 1)
            return start + change;
        ElasticShape(change, duration * 0.3, ref amplitude, ref period, out double shift);
        return amplitude * Pow(2, -10 * x) * Sin((x * duration - shift) * 2 * Math.PI / period) + change + start;
    }

    /// <summary>Ease-in-out curve: a decaying sine wave that overshoots like a spring; the parameters are as for <see cref="EaseInElasticDouble"/> (0 period means 0.45 of the duration).</summary>
    public static double EaseInOutElasticDouble(double t, double start = 0.0, double change = 1.0, double duration = 1.0, double amplitude = 0.0, double period = 0.0)
    {
        if (t == 0)
            return start;
        double x = t / (duration / 2);
        if (x == 2)
            return start + change;
        ElasticShape(change, duration * 0.45, ref amplitude, ref period, out double shift);
        x -= 1;
        double wave = amplitude * Sin((x * duration - shift) * 2 * Math.PI / period);
        return x < 0 ? -0.5 * Pow(2, 10 * x) * wave + start : 0.5 * Pow(2, -10 * x) * wave + change + start;
    }

    static void ElasticShape(double change, double defaultPeriod, ref double amplitude, ref double period, out double shift)
    {
        if (period == 0)
            period = defaultPeriod;
        if (amplitude < Math.Abs(change))
        {
            amplitude = change;
            shift = period / 4;
        }
        else
        {
            shift = period / (2 * Math.PI) * Asin(change / amplitude);
        }
    }

    /// <summary>Ease-in curve with a rebound. <paramref name="amplitude"/> sets how far it pulls back before the start (0 gives a plain cubic; 1.70158 pulls back 10%).</summary>
    public static double EaseInReboundDouble(double t, double start = 0.0, double change = 1.0, double duration = 1.0, double amplitude = 1.70158)
    {
        double x = t / duration;
        return change * x * x * ((amplitude + 1) * x - amplitude) + start;
    }

    /// <summary>Ease-out curve with a rebound, overshooting the end before settling; the parameters are as for <see cref="EaseInReboundDouble"/>.</summary>
    public static double EaseOutReboundDouble(double t, double start = 0.0, double change = 1.0, double duration = 1.0, double amplitude = 1.70158)
    {
        double x = t / duration - 1;
        return change * (x * x * ((amplitude + 1) * x + amplitude) + 1) + start;
    }

    /// <summary>Ease-in-out curve with a rebound, pulling back at the start and overshooting the end; the parameters are as for <see cref="EaseInReboundDouble"/>.</summary>
    public static double EaseInOutReboundDouble(double t, double start = 0.0, double change = 1.0, double duration = 1.0, double amplitude = 1.70158)
    {
        double s = amplitude * 1.525;
        double x = t / (duration / 2);
        if (x < 1)
            return change / 2 * (x * x * ((s + 1) * x - s)) + start;
        x -= 2;
        return change / 2 * (x * x * ((s + 1) * x + s) + 2) + start;
    }

    static double BounceOut(double x)
    {
        const double n = 7.5625;
        const double d = 2.75;
        if (x < 1 / d)
            return n * x * x;
        if (x < 2 / d)
            return n * (x -= 1.5 / d) * x + 0.75;
        if (x < 2.5 / d)
            return n * (x -= 2.25 / d) * x + 0.9375;
        return n * (x -= 2.625 / d) * x + 0.984375;
    }

}
