/*
 * Exposes basic math operations as graph nodes that each read their inputs from an
 * ExecutionContext and return one value from Compute. The generic nodes pass their inputs to the
 * matching static operation on Coder<T>. Each generic node also publishes a static
 * IsValidGenericType taken from one of Coder<T>'s Supports flags, so Coder<T> decides which types
 * T are accepted. The list-based Lerp, Min and Max nodes work over a variable number of operands.
 * The remaining nodes are fixed to float, double or uint and delegate to MathX. No node keeps
 * state between calls; every result comes from the inputs read during that Compute.
 */
namespace ProtoFlux.Runtimes.Execution.Nodes.Math;

using Core;
using Elements.Core;
using Elements.Data;
using Runtimes.Execution;

[NodeCategory("Math")]
[NodeName("Abs", true)]
[NodeOverload("Core.Math.Abs")]
[FeatureUpgradeReplacement("ColorManagement", 0, "color", "colorX")]
public class ValueAbs<T> : ValueFunctionNode<ExecutionContext, T> where T : unmanaged
{
    public ValueArgument<T> N;
    /// <summary>
    /// Reports whether T can be used with this node; it is true only where Coder&lt;T&gt; reports
    /// Abs support.
    /// </summary>
    public static bool IsValidGenericType => Coder<T>.SupportsAbs;
    protected override T Compute(ExecutionContext context) => Coder<T>.Abs(N.ReadValue(context));
}

[NodeCategory("Math")]
[NodeName("Clamp")]
[NodeOverload("Core.Math.Clamp")]
[FeatureUpgradeReplacement("ColorManagement", 0, "color", "colorX")]
public class ValueClamp<T> : ValueFunctionNode<ExecutionContext, T> where T : unmanaged
{
    public ValueArgument<T> Value;
    public ValueArgument<T> Min;
    public ValueArgument<T> Max;

    public static bool IsValidGenericType => Coder<T>.SupportsMinMax;

    protected override T Compute(ExecutionContext context)
    {
        // All three inputs are read on every call and handed over in Value, Min, Max order; what
        // happens when Min exceeds Max is left to Coder<T>.Clamp.
        return Coder<T>.Clamp(Value.ReadValue(context), Min.ReadValue(context), Max.ReadValue(context));
    }
}

[NodeCategory("Math/Interpolation")]
[NodeName("Lerp")]
[NodeOverload("Core.Math.Lerp")]
[FeatureUpgradeReplacement("ColorManagement", 0, "color", "colorX")]
public class ValueLerp<T> : ValueFunctionNode<ExecutionContext, T> where T : unmanaged
{
    public ValueArgument<T> From;
    public ValueArgument<T> To;
    /// <summary>
    /// The blend factor is a float whatever T is; any limiting of its range is left to
    /// Coder&lt;T&gt;.Lerp.
    /// </summary>
    public ValueArgument<float> Lerp;

    public static bool IsValidGenericType => Coder<T>.SupportsLerp;

    protected override T Compute(ExecutionContext context)
    {
        return Coder<T>.Lerp(From.ReadValue(context), To.ReadValue(context), Lerp.ReadValue(context));
    }
}

[NodeCategory("Math/Interpolation")]
[NodeName("Lerp")]
[NodeOverload("Core.Math.MultiLerp")]
[FeatureUpgradeReplacement("ColorManagement", 0, "color", "colorX")]
public class ValueMultiLerp<T> : ValueFunctionNode<ExecutionContext, T> where T : unmanaged
{
    /// <summary>
    /// Ordered control points: a Lerp of k lands on operand k, so the meaningful range runs from 0
    /// to Count - 1.
    /// </summary>
    public readonly ValueInputList<T> Operands = new ValueInputList<T>();
    public ValueArgument<float> Lerp;

    public static bool IsValidGenericType => Coder<T>.SupportsLerp;

    protected override T Compute(ExecutionContext context)
    {
        // With no operands there is nothing to blend, so the Coder default is returned without
        // reading Lerp.
        if (Operands.Count == 0) return Coder<T>.Default;
        float num = Lerp.ReadValue(context);
        // A NaN position cannot pick an index, so it goes to Coder<T>.Lerp with default endpoints
        // and that call decides the result.
        if (float.IsNaN(num)) return Coder<T>.Lerp(default, default, float.NaN);
        if (num <= 0f) return Operands.Evaluate(0, context);
        // Positions at or below 0 return the first operand and positions at or past Count - 1
        // return the last, evaluating just that one operand; with a single operand every non-NaN
        // position ends up in one of these two branches and returns it.
        if (num >= Operands.Count - 1) return Operands.Evaluate(Operands.Count - 1, context);
        // Here num lies strictly between 0 and Count - 1, so truncation gives the lower index and
        // num2 + 1 stays in range. For example, with 3 operands and Lerp 1.25, num2 is 1 and the
        // fraction is 0.25, giving a point a quarter of the way from operand 1 to operand 2.
        int num2 = (int)num;
        num -= num2;
        // Only the two neighbouring operands are evaluated, not the whole list.
        return Coder<T>.Lerp(Operands.Evaluate(num2, context), Operands.Evaluate(num2 + 1, context), num);
    }
}

[NodeCategory("Math/Interpolation")]
[NodeName("Lerp (unclamped)")]
[NodeOverload("Core.Math.LerpUnclamped")]
public class ValueLerpUnclamped<T> : ValueFunctionNode<ExecutionContext, T> where T : unmanaged
{
    public ValueArgument<T> From;
    public ValueArgument<T> To;
    public ValueArgument<float> Lerp;

    public static bool IsValidGenericType => Coder<T>.SupportsLerp;

    protected override T Compute(ExecutionContext context)
    {
        // Takes the same inputs as ValueLerp but routes them to Coder<T>.LerpUnclamped, which
        // decides what happens when the factor is outside 0 to 1.
        return Coder<T>.LerpUnclamped(From.ReadValue(context), To.ReadValue(context), Lerp.ReadValue(context));
    }
}

[NodeCategory("Math/Interpolation")]
[NodeName("Inverse Lerp")]
[NodeOverload("Core.Math.InverseLerp")]
[FeatureUpgradeReplacement("ColorManagement", 0, "color", "colorX")]
public class ValueInverseLerp<T> : ValueFunctionNode<ExecutionContext, float> where T : unmanaged
{
    public ValueArgument<T> From;
    public ValueArgument<T> To;
    public ValueArgument<T> Value;

    public static bool IsValidGenericType => Coder<T>.SupportsInverseLerp;

    /// <summary>
    /// Unlike the other generic nodes, the output is float whatever T is, because
    /// Coder&lt;T&gt;.InverseLerp returns a float.
    /// </summary>
    protected override float Compute(ExecutionContext context)
    {
        return Coder<T>.InverseLerp(From.ReadValue(context), To.ReadValue(context), Value.ReadValue(context));
    }
}

[NodeCategory("Math")]
[NodeName("Repeat")]
[NodeOverload("Core.Math.Repeat")]
[FeatureUpgradeReplacement("ColorManagement", 0, "color", "colorX")]
public class ValueRepeat<T> : ValueFunctionNode<ExecutionContext, T> where T : unmanaged
{
    public ValueArgument<T> N;
    public ValueArgument<T> Length;

    public static bool IsValidGenericType => Coder<T>.SupportsRepeat;

    protected override T Compute(ExecutionContext context)
    {
        // Both inputs go straight to Coder<T>.Repeat, which decides what happens with a zero or
        // negative Length.
        return Coder<T>.Repeat(N.ReadValue(context), Length.ReadValue(context));
    }
}

[NodeCategory("Math")]
[NodeName("Min", true)]
[NodeOverload("Core.Math.Min")]
[FeatureUpgradeReplacement("ColorManagement", 0, "color", "colorX")]
public class ValueMin<T> : ValueFunctionNode<ExecutionContext, T> where T : unmanaged
{
    public ValueArgument<T> A;
    public ValueArgument<T> B;

    /// <summary>
    /// Uses the same SupportsMinMax flag as Clamp, Max and the list-based Min and Max, so all of
    /// these accept the same set of types.
    /// </summary>
    public static bool IsValidGenericType => Coder<T>.SupportsMinMax;

    protected override T Compute(ExecutionContext context)
    {
        return Coder<T>.Min(A.ReadValue(context), B.ReadValue(context));
    }
}


[NodeCategory("Math")]
[NodeName("Max", true)]
[NodeOverload("Core.Math.Max")]
[FeatureUpgradeReplacement("ColorManagement", 0, "color", "colorX")]
public class ValueMax<T> : ValueFunctionNode<ExecutionContext, T> where T : unmanaged
{
    public ValueArgument<T> A;
    public ValueArgument<T> B;

    public static bool IsValidGenericType => Coder<T>.SupportsMinMax;

    protected override T Compute(ExecutionContext context)
    {
        return Coder<T>.Max(A.ReadValue(context), B.ReadValue(context));
    }
}

[NodeCategory("Math")]
[NodeName("Min")]
[NodeOverload("Core.Math.MultiMin")]
[FeatureUpgradeReplacement("ColorManagement", 0, "color", "colorX")]
public class ValueMinMulti<T> : ValueFunctionNode<ExecutionContext, T> where T : unmanaged
{
    public readonly ValueArgumentList<T> Operands = new ValueArgumentList<T>();

    public static bool IsValidGenericType => Coder<T>.SupportsMinMax;

    protected override T Compute(ExecutionContext context)
    {
        // An empty list returns default(T), whereas the list-based Lerp returns Coder<T>.Default.
        if (Operands.Count == 0) return default;
        T val = Operands.ReadValue(0, context);
        // Works left to right from the first operand, reading each operand once; a single operand
        // is returned unchanged.
        for (int i = 1; i < Operands.Count; i++) val = Coder<T>.Min(val, Operands.ReadValue(i, context));
        return val;
    }
}

[NodeCategory("Math")]
[NodeName("Max")]
[NodeOverload("Core.Math.MultiMax")]
[FeatureUpgradeReplacement("ColorManagement", 0, "color", "colorX")]
public class ValueMaxMulti<T> : ValueFunctionNode<ExecutionContext, T> where T : unmanaged
{
    public readonly ValueArgumentList<T> Operands = new ValueArgumentList<T>();

    public static bool IsValidGenericType => Coder<T>.SupportsMinMax;

    protected override T Compute(ExecutionContext context)
    {
        // Follows the same pattern as the list-based Min, but applies Coder<T>.Max at each step;
        // an empty list also gives default(T).
        if (Operands.Count == 0) return default;
        T val = Operands.ReadValue(0, context);
        for (int i = 1; i < Operands.Count; i++) val = Coder<T>.Max(val, Operands.ReadValue(i, context));
        return val;
    }
}

[NodeCategory("Math")]
[NodeName("Sigmoid")]
[NodeOverload("Core.Math.Sigmoid")]
public class SigmoidFloat : ValueFunctionNode<ExecutionContext, float>
{
    public ValueArgument<float> X;

    /// <summary>
    /// The default is e rounded to float precision.
    /// </summary>
    [DefaultValue(2.7182817f)]
    public ValueArgument<float> E;

    protected override float Compute(ExecutionContext context)
    {
        return MathX.Sigmoid(X.ReadValue(context), E.ReadValue(context));
    }
}

[NodeName("Sigmoid")]
[NodeCategory("Math")]
[NodeOverload("Core.Math.Sigmoid")]
public class SigmoidDouble : ValueFunctionNode<ExecutionContext, double>
{
    public ValueArgument<double> X;

    /// <summary>
    /// This default is the float constant above widened to double, so both Sigmoid nodes start from
    /// the same value, not from double-precision e.
    /// </summary>
    [DefaultValue(2.7182817459106445)]
    public ValueArgument<double> E;

    protected override double Compute(ExecutionContext context)
    {
        return MathX.Sigmoid(X.ReadValue(context), E.ReadValue(context));
    }
}

[NodeName("Factorial")]
[NodeCategory("Math")]
[NodeOverload("Core.Math.Factorial")]
public class FactorialDouble : ValueFunctionNode<ExecutionContext, double>
{
    public ValueArgument<int> N;

    protected override double Compute(ExecutionContext context)
    {
        // Takes an int count but returns a floating-point result from MathX.FactorialDouble;
        // FactorialFloat below does the same through MathX.FactorialFloat.
        return MathX.FactorialDouble(N.ReadValue(context));
    }
}

[NodeName("Factorial")]
[NodeCategory("Math")]
[NodeOverload("Core.Math.Factorial")]
public class FactorialFloat : ValueFunctionNode<ExecutionContext, float>
{
    public ValueArgument<int> N;

    protected override float Compute(ExecutionContext context)
    {
        return MathX.FactorialFloat(N.ReadValue(context));
    }
}

[NodeName("Ping Pong")]
[NodeCategory("Math")]
[NodeOverload("Core.Math.PingPong")]
public class PingPong_Uint : ValueFunctionNode<ExecutionContext, uint>
{
    public ValueArgument<uint> N;

    public ValueArgument<uint> Length;

    protected override uint Compute(ExecutionContext context)
    {
        // Both uint inputs go directly to MathX.PingPongSafe, which computes the result.
        return MathX.PingPongSafe(N.ReadValue(context), Length.ReadValue(context));
    }
}

[NodeName("Is Between")]
[NodeCategory("Math")]
[NodeOverload("Core.Math.IsBetween")]
public class IsBetween_Uint : ValueFunctionNode<ExecutionContext, bool>
{
    public ValueArgument<uint> Value;

    public ValueArgument<uint> Min;

    public ValueArgument<uint> Max;

    protected override bool Compute(ExecutionContext context)
    {
        // Each uint is converted to float before the comparison. Float keeps 24 bits of precision,
        // so values above 16777216 can round together; for example, 16777217 converts to 16777216.
        return MathX.IsBetween((float)Value.ReadValue(context), (float)Min.ReadValue(context), (float)Max.ReadValue(context));
    }
}

[NodeCategory("Math")]
[NodeOverload("Core.Math.LeastCommonMultiple")]
public class LeastCommonMultiple_Uint : ValueFunctionNode<ExecutionContext, uint>
{
    public ValueArgument<uint> A;

    public ValueArgument<uint> B;

    protected override uint Compute(ExecutionContext context)
    {
        try
        {
            // Both inputs are widened to long for MathX.LeastCommonMultiple, and the long result
            // is cast back to uint.
            return (uint)MathX.LeastCommonMultiple((long)A.ReadValue(context), (long)B.ReadValue(context));
        }
        catch
        {
            // Any exception thrown inside the try block makes the node output 0 instead of
            // propagating.
            return 0u;
        }
    }
}

[NodeCategory("Math")]
[NodeOverload("Core.Math.GreatestCommonDivisor")]
public class GreatestCommonDivisor_Uint : ValueFunctionNode<ExecutionContext, uint>
{
    public ValueArgument<uint> A;

    public ValueArgument<uint> B;

    protected override uint Compute(ExecutionContext context)
    {
        try
        {
            // Uses the same long widening and uint cast as LeastCommonMultiple_Uint, and likewise
            // outputs 0 if anything in the try block throws.
            return (uint)MathX.GreatestCommonDivisor((long)A.ReadValue(context), (long)B.ReadValue(context));
        }
        catch
        {
            return 0u;
        }
    }
}
