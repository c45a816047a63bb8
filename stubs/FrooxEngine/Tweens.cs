// Plain stand-in for the engine that hosts the graphs, written for this project from the nodes that call it; not the engine's code.
using System;
using Elements.Core;

namespace FrooxEngine;

/// <summary>
/// The easing of a tween.
/// </summary>
public enum CurvePreset
{
    Linear,
    Smooth,
    SineIn,
    SineOut,
    SineInOut,
    QuadraticIn,
    QuadraticOut,
    QuadraticInOut,
    CubicIn,
    CubicOut,
    CubicInOut,
}

public static class TweenExtensions
{
    /// <summary>
    /// Eases the field from <paramref name="from"/> to <paramref name="to"/> over
    /// <paramref name="duration"/> seconds of updates of <see cref="World.Current"/>, with
    /// <paramref name="lerp"/> or else the coder's interpolation; <paramref name="onDone"/> runs once
    /// the target is written. Without a duration or a world the target is written at once.
    /// </summary>
    public static void TweenFromTo<T>(this IField<T> field, T from, T to, float duration, CurvePreset curve = CurvePreset.Linear,
        Func<T, T, float, T>? lerp = null, Action? onDone = null)
    {
        lerp ??= Coder<T>.LerpUnclamped;
        var world = World.Current;
        if (!(duration > 0f) || world == null)
        {
            field.Value = to;
            onDone?.Invoke();
            return;
        }
        field.Value = from;
        float elapsed = 0f;
        world.RunEachUpdate(delta =>
        {
            elapsed += delta;
            if (elapsed < duration)
            {
                field.Value = lerp(from, to, Evaluate(curve, elapsed / duration));
                return true;
            }
            field.Value = to;
            onDone?.Invoke();
            return false;
        });
    }

    /// <summary>
    /// The eased progress for a linear progress <paramref name="t"/> from 0 to 1.
    /// </summary>
    public static float Evaluate(CurvePreset curve, float t) => curve switch
    {
        CurvePreset.Smooth => t * t * (3f - 2f * t),
        CurvePreset.SineIn => MathX.EaseInSineFloat(t),
        CurvePreset.SineOut => MathX.EaseOutSineFloat(t),
        CurvePreset.SineInOut => MathX.EaseInOutSineFloat(t),
        CurvePreset.QuadraticIn => MathX.EaseInQuadraticFloat(t),
        CurvePreset.QuadraticOut => MathX.EaseOutQuadraticFloat(t),
        CurvePreset.QuadraticInOut => MathX.EaseInOutQuadraticFloat(t),
        CurvePreset.CubicIn => MathX.EaseInCubicFloat(t),
        CurvePreset.CubicOut => MathX.EaseOutCubicFloat(t),
        CurvePreset.CubicInOut => MathX.EaseInOutCubicFloat(t),
        _ => t,
    };
}
