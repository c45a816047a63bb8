/*
 * Math nodes for the graph runtime that work on `color` values: power, logarithm, ping-pong, range
 * test, inverse lerp, and cubic, cosine and Bezier interpolation. Each node evaluates its inputs
 * from the execution context and passes them to the matching `MathX` routine. Mixed overloads pair
 * one `float` input with one `color` input. `TangentPointColor` bundles a color with its tangent;
 * `PackTangentPointColor` builds it, and the cubic and Bezier nodes consume it. The multi-point
 * nodes treat `Lerp` as a position along an operand list: the integer part picks a segment and the
 * fraction is the position within it.
 */
using System;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using Elements.Core;
using Elements.Data;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math;

/// <summary>
/// Raises a scalar `N` to a per-color `Power`, so the base is shared by every channel.
/// </summary>
[NodeCategory("Math")]
[NodeOverload("Core.Math.Pow")]
[FeatureUpgradeReplacement("ColorManagement", 0, "Color", "ColorX")]
public class Pow_Float_Color : ValueFunctionNode<ExecutionContext, color>
{
    public ValueArgument<float> N;
    public ValueArgument<color> Power;

    protected override color Compute(ExecutionContext context)
    {
        float n = N.Evaluate(context);
        color power = Power.Evaluate(context);
        // `MathX.Pow` yields a `float4` for this overload, and the return statement converts it
        // back to `color`.
        float4 result = MathX.Pow(n, power);
        return result;
    }
}

/// <summary>
/// The three LogN classes share one overload name and differ only in which of `N` and `Base` is a
/// color rather than a float.
/// </summary>
[NodeName("Log<sub>N")]
[NodeCategory("Math")]
[NodeOverload("Core.Math.LogN")]
[FeatureUpgradeReplacement("ColorManagement", 0, "Color", "ColorX")]
public class LogN_Color : ValueFunctionNode<ExecutionContext, color>
{
    public ValueArgument<color> N;
    public ValueArgument<color> Base;

    protected override color Compute(ExecutionContext context)
    {
        color n = N.Evaluate(context);
        color @base = Base.Evaluate(context);
        return MathX.Log(n, @base);
    }
}

[NodeCategory("Math")]
[NodeOverload("Core.Math.LogN")]
[FeatureUpgradeReplacement("ColorManagement", 0, "Color", "ColorX")]
public class LogN_Color_Float : ValueFunctionNode<ExecutionContext, color>
{
    public ValueArgument<color> N;
    public ValueArgument<float> Base;

    protected override color Compute(ExecutionContext context)
    {
        color n = N.Evaluate(context);
        float @base = Base.Evaluate(context);
        return MathX.Log(n, @base);
    }
}

[NodeCategory("Math")]
[NodeOverload("Core.Math.LogN")]
[FeatureUpgradeReplacement("ColorManagement", 0, "Color", "ColorX")]
public class LogN_Float_Color : ValueFunctionNode<ExecutionContext, color>
{
    public ValueArgument<float> N;
    public ValueArgument<color> Base;

    protected override color Compute(ExecutionContext context)
    {
        float n = N.Evaluate(context);
        color @base = Base.Evaluate(context);
        return MathX.Log(n, @base);
    }
}

/// <summary>
/// The three PingPong classes share one overload name and differ in which inputs are colors; all
/// three defer to `MathX.PingPongSafe`.
/// </summary>
[NodeName("Ping Pong")]
[NodeCategory("Math")]
[NodeOverload("Core.Math.PingPong")]
[FeatureUpgradeReplacement("ColorManagement", 0, "Color", "ColorX")]
public class PingPong_Color : ValueFunctionNode<ExecutionContext, color>
{
    public ValueArgument<color> N;
    public ValueArgument<color> Length;

    protected override color Compute(ExecutionContext context)
    {
        color n = N.Evaluate(context);
        color length = Length.Evaluate(context);
        return MathX.PingPongSafe(n, length);
    }
}

[NodeCategory("Math")]
[NodeOverload("Core.Math.PingPong")]
[FeatureUpgradeReplacement("ColorManagement", 0, "Color", "ColorX")]
public class PingPong_Color_Float : ValueFunctionNode<ExecutionContext, color>
{
    public ValueArgument<color> N;
    public ValueArgument<float> Length;

    protected override color Compute(ExecutionContext context)
    {
        color n = N.Evaluate(context);
        float length = Length.Evaluate(context);
        return MathX.PingPongSafe(n, length);
    }
}

[NodeCategory("Math")]
[NodeOverload("Core.Math.PingPong")]
[FeatureUpgradeReplacement("ColorManagement", 0, "Color", "ColorX")]
public class PingPong_Float_Color : ValueFunctionNode<ExecutionContext, color>
{
    public ValueArgument<float> N;
    public ValueArgument<color> Length;

    protected override color Compute(ExecutionContext context)
    {
        float n = N.Evaluate(context);
        color length = Length.Evaluate(context);
        return MathX.PingPongSafe(n, length);
    }
}

/// <summary>
/// Returns a `bool` rather than a color; the comparison across channels is left entirely to
/// `MathX.IsBetween`.
/// </summary>
[NodeName("Is Between")]
[NodeCategory("Math")]
[NodeOverload("Core.Math.IsBetween")]
[FeatureUpgradeReplacement("ColorManagement", 0, "Color", "ColorX")]
public class IsBetween_Color : ValueFunctionNode<ExecutionContext, bool>
{
    public ValueArgument<color> Value;
    public ValueArgument<color> Min;
    public ValueArgument<color> Max;

    protected override bool Compute(ExecutionContext context)
    {
        color value = Value.Evaluate(context);
        color min = Min.Evaluate(context);
        color max = Max.Evaluate(context);
        return MathX.IsBetween(value, min, max);
    }
}

[NodeCategory("Math/Interpolation")]
[NodeName("Inverse Lerp")]
[NodeOverload("Core.Math.InverseLerp")]
public class InverseLerp_Color : ValueFunctionNode<ExecutionContext, color>
{
    public ValueArgument<color> From;
    public ValueArgument<color> To;
    public ValueArgument<color> Value;

    protected override color Compute(ExecutionContext context)
    {
        color from = From.Evaluate(context);
        color to = To.Evaluate(context);
        color val = Value.Evaluate(context);
        // Arguments go to `MathX` in the order `from`, `to`, `val`, matching the input declaration
        // order.
        return MathX.InverseLerp(from, to, val);
    }
}

[DataModelType]
public readonly partial struct TangentPointColor(color value, color tangent) : IEquatable<TangentPointColor>
{
    /// <summary>
    /// Point value that the curve passes through.
    /// </summary>
    public readonly color value = value;
    /// <summary>
    /// Tangent at that point, used by the cubic and Bezier nodes as the curve's slope there.
    /// </summary>
    public readonly color tangent = tangent;

    /// <summary>
    /// Two points are equal only when both the value and the tangent are equal.
    /// </summary>
    public bool Equals(TangentPointColor other) => value.Equals(other.value) && tangent.Equals(other.tangent);
}

/// <summary>
/// `Value` is evaluated before `Tangent`, and they map to the struct's first and second constructor
/// parameters.
/// </summary>
[NodeName("Pack Tangent Point")]
[NodeCategory("Math/Trigonometry")]
[NodeOverload("Core.Math.PackTangentPoint")]
[FeatureUpgradeReplacement("ColorManagement", 0, "Color", "ColorX")]
public class PackTangentPointColor : ValueFunctionNode<ExecutionContext, TangentPointColor>
{
    public ValueArgument<color> Value;
    public ValueArgument<color> Tangent;

    protected override TangentPointColor Compute(ExecutionContext context) =>
        new(Value.Evaluate(context), Tangent.Evaluate(context));
}

[NodeName("Cubic Lerp")]
[NodeCategory("Math/Interpolation")]
[NodeOverload("Core.Math.CubicLerp")]
[FeatureUpgradeReplacement("ColorManagement", 0, "Color", "ColorX")]
public class CubicLerp_Color : ValueFunctionNode<ExecutionContext, color>
{
    public ValueArgument<TangentPointColor> From;
    public ValueArgument<TangentPointColor> To;
    public ValueArgument<float> Lerp;

    protected override color Compute(ExecutionContext context)
    {
        TangentPointColor from = From.Evaluate(context);
        TangentPointColor to = To.Evaluate(context);
        // `MathX.CubicLerp` takes value and tangent interleaved per endpoint, unlike the Bezier
        // calls further down, which take both values before both tangents.
        return MathX.CubicLerp(from.value, from.tangent, to.value, to.tangent, Lerp.Evaluate(context));
    }
}

[NodeName("Cubic Lerp")]
[NodeCategory("Math/Interpolation")]
[NodeOverload("Core.Math.MultiCubicLerp")]
[FeatureUpgradeReplacement("ColorManagement", 0, "Color", "ColorX")]
public class MultiCubicLerp_Color : ValueFunctionNode<ExecutionContext, color>
{
    /// <summary>
    /// Created once in the constructor; the node reads its entries by index and its length through
    /// `Count`.
    /// </summary>
    public readonly ValueInputList<TangentPointColor> Operands;
    public ValueArgument<float> Lerp;

    public MultiCubicLerp_Color()
    {
        Operands = new ValueInputList<TangentPointColor>();
    }

    protected override color Compute(ExecutionContext context)
    {
        // An empty list has no point to return, so the node yields the default color without
        // reading `Lerp`.
        if (Operands.Count == 0)
        {
            return default(color);
        }

        var lerp = Lerp.Evaluate(context);

        // NaN fails both range comparisons below and would reach the integer cast, so it is caught
        // first and propagated as a NaN color.
        if (float.IsNaN(lerp))
        {
            return color.NaN;
        }

        // Positions at or below zero clamp to the first point's value, and its tangent is ignored.
        if (lerp <= 0.0f)
        {
            return Operands.Evaluate(0, context).value;
        }
        else if (lerp >= Operands.Count - 1)
        {
            // Positions at or past the last index clamp to the last point's value. With a single
            // operand, any positive `lerp` lands here, so index 1 is never read.
            return Operands.Evaluate(Operands.Count - 1, context).value;
        }
        else
        {
            // For example, with 4 operands and `lerp` 1.25, `start` is 1 and the fraction is 0.25,
            // so the node interpolates a quarter of the way from operand 1 to operand 2.
            var start = (int)lerp;
            lerp -= start;
            var val1 = Operands.Evaluate(start, context);
            var val2 = Operands.Evaluate(start + 1, context);
            return MathX.CubicLerp(val1.value, val1.tangent, val2.value, val2.tangent, lerp);
        }
    }
}

[NodeName("Cosine Lerp")]
[NodeCategory("Math/Interpolation")]
[NodeOverload("Core.Math.CosineLerp")]
[FeatureUpgradeReplacement("ColorManagement", 0, "Color", "ColorX")]
public class CosineLerp_Color : ValueFunctionNode<ExecutionContext, color>
{
    public ValueArgument<color> A;
    public ValueArgument<color> B;
    public ValueArgument<float> Lerp;

    protected override color Compute(ExecutionContext context)
    {
        // Eases `Lerp` into a weight of (1 − cos(πt)) / 2. For example, t = 0 gives 0, t = 0.5
        // gives 0.5 and t = 1 gives 1. There is no clamping, and because cosine is periodic, t = 2
        // gives weight 0 again.
        float num = (1f - MathX.Cos(Lerp.ReadValue(context) * 3.1415927f)) / 2f;
        // Blends `A` and `B` by that weight, so `A` comes back at weight 0 and `B` at weight 1.
        return A.ReadValue(context) * (1f - num) + B.ReadValue(context) * num;
    }
}

[NodeName("Cosine Lerp")]
[NodeCategory("Math/Interpolation")]
[NodeOverload("Core.Math.MultiCosineLerp")]
[FeatureUpgradeReplacement("ColorManagement", 0, "Color", "ColorX")]
public class MultiCosineLerp_Color : ValueFunctionNode<ExecutionContext, color>
{
    public readonly ValueInputList<color> Operands;
    public ValueArgument<float> Lerp;

    public MultiCosineLerp_Color()
    {
        Operands = new ValueInputList<color>();
    }

    protected override color Compute(ExecutionContext context)
    {
        // An empty operand list returns the default color before `Lerp` is read.
        if (Operands.Count == 0)
        {
            return default(color);
        }
        float lerp = Lerp.ReadValue(context);
        // This NaN guard must come before the comparisons, since NaN would slip past both and
        // reach the integer cast.
        if (float.IsNaN(lerp))
        {
            return color.NaN;
        }
        if (lerp <= 0f)
        {
            return Operands.Evaluate(0, context);
        }
        // Clamps to the last color at or beyond the final index; a one-element list always ends
        // here for positive input.
        if (lerp >= (float)(Operands.Count - 1))
        {
            return Operands.Evaluate(Operands.Count - 1, context);
        }
        // Splits the position into a segment index and a fraction. For example, with 3 operands
        // and `lerp` 0.5, the segment is 0 and the fraction is 0.5.
        int num = (int)lerp;
        lerp -= (float)num;
        // Applies the same cosine easing as the single-pair node to the fraction. For the 0.5
        // example the weight is 0.5, giving the plain average of operands 0 and 1.
        float num2 = (1f - MathX.Cos(lerp * 3.1415927f)) / 2f;
        return Operands.Evaluate(num, context) * (1f - num2) + Operands.Evaluate(num + 1, context) * num2;
    }
}

[NodeName("Bezier Curve")]
[NodeCategory("Math/Interpolation")]
[NodeOverload("Core.Math.BezierCurve")]
[FeatureUpgradeReplacement("ColorManagement", 0, "Color", "ColorX")]
public class BezierCurve_Color : VoidNode<ExecutionContext>
{
    public ValueArgument<TangentPointColor> From;
    public ValueArgument<TangentPointColor> To;
    public ValueArgument<float> Lerp;
    /// <summary>
    /// Two outputs are written on each computation: the point on the curve and the curve's tangent
    /// at that point.
    /// </summary>
    public readonly ValueOutput<color> Interpolated;
    public readonly ValueOutput<color> Tangent;

    public BezierCurve_Color()
    {
        // Each output is constructed with this node as its owner.
        Interpolated = new ValueOutput<color>(this);
        Tangent = new ValueOutput<color>(this);
    }

    protected override void ComputeOutputs(ExecutionContext context)
    {
        TangentPointColor from = From.Evaluate(context);
        TangentPointColor to = To.Evaluate(context);
        // `MathX.BezierCurve` takes both values first and then both tangents, a different order
        // from `MathX.CubicLerp` above.
        Interpolated.Write(
            MathX.BezierCurve(
                from.value,
                to.value,
                from.tangent,
                to.tangent,
                Lerp.Evaluate(context)),
            context);

        // `Lerp` is evaluated a second time here rather than reused from the first call, and the
        // tangent comes from the same endpoints.
        Tangent.Write(
            MathX.BezierTangent(
                from.value,
                to.value,
                from.tangent,
                to.tangent,
                Lerp.Evaluate(context)),
            context);
    }
}

[NodeName("Bezier Curve")]
[NodeCategory("Math/Interpolation")]
[NodeOverload("Core.Math.MultiBezierCurve")]
[FeatureUpgradeReplacement("ColorManagement", 0, "Color", "ColorX")]
public class MultiBezierCurve_Color : VoidNode<ExecutionContext>
{
    public readonly ValueInputList<TangentPointColor> Operands;
    public ValueArgument<float> Lerp;
    public readonly ValueOutput<color> Interpolated;
    public readonly ValueOutput<color> Tangent;

    public MultiBezierCurve_Color()
    {
        Operands = new ValueInputList<TangentPointColor>();
        Interpolated = new ValueOutput<color>(this);
        Tangent = new ValueOutput<color>(this);
    }

    protected override void ComputeOutputs(ExecutionContext context)
    {
        // With no operands, both outputs receive the default color so that neither keeps a value
        // from an earlier computation.
        if (Operands.Count == 0)
        {
            Interpolated.Write(default(color), context);
            Tangent.Write(default(color), context);
            return;
        }

        var lerp = Lerp.Evaluate(context);

        // NaN writes NaN to both outputs and returns, before any comparison or cast.
        if (float.IsNaN(lerp))
        {
            Interpolated.Write(color.NaN, context);
            Tangent.Write(color.NaN, context);
            return;
        }

        // At or below zero, the value clamps to the first point, but the tangent is still taken at
        // t = 0 of the segment from operand 0 to operand 1.
        if (lerp <= 0.0f)
        {
            var start = Operands.Evaluate(0, context);
            var end = Operands.Evaluate(1, context);
            Interpolated.Write(start.value, context);
            Tangent.Write(MathX.BezierTangent(start.value, end.value, start.tangent, end.tangent, 0.0f), context);
            return;
        }
        else if (lerp >= Operands.Count - 1)
        {
            // At or past the end, the value clamps to the last point and the tangent is taken at t
            // = 1 of the final segment. For example, with 3 operands and `lerp` 2.7, the segment
            // runs from operand 1 to operand 2.
            var start = Operands.Evaluate(Operands.Count - 2, context);
            var end = Operands.Evaluate(Operands.Count - 1, context);
            Interpolated.Write(end.value, context);
            Tangent.Write(MathX.BezierTangent(start.value, end.value, start.tangent, end.tangent, 1.0f), context);
        }
        else
        {
            // Inside the range, the integer part selects the segment and the fraction is the
            // parameter used for both the curve point and its tangent.
            var start = (int)lerp;
            lerp -= start;
            var val1 = Operands.Evaluate(start, context);
            var val2 = Operands.Evaluate(start + 1, context);
            Interpolated.Write(MathX.BezierCurve(val1.value, val2.value, val1.tangent, val2.tangent, lerp), context);
            Tangent.Write(MathX.BezierTangent(val1.value, val2.value, val1.tangent, val2.tangent, lerp), context);
        }
    }
}
