/*
 * Graph nodes that interpolate and average double3 vectors: a piecewise Bezier curve through
 * tangent points, single and multi-point slerp with and without magnitude, nth root, two-input and
 * many-input averages, and a repeat with period 1. Each node reads its inputs from the execution
 * context when evaluated, passes the arithmetic to MathX, and returns or writes the result. The
 * multi-point nodes share one scheme. The float Lerp is a position along the operand list: its
 * integer part picks a segment and its fraction is the parameter within that segment. Values at or
 * beyond either end clamp to the first or last operand.
 */
using ProtoFlux.Core;
using System;
using System.Linq;
using Renderite.Shared;
using Elements.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math;

[NodeName("Bezier Curve")]
[NodeCategory("Math/Interpolation")]
[NodeOverload("Core.Math.MultiBezierCurve")]
public class MultiBezierCurve_Double3 : VoidNode<ExecutionContext>
{
    /// <summary>
    /// Control points of the curve; each carries a position in value and a tangent that shapes the
    /// segments on either side of it.
    /// </summary>
    public readonly ValueInputList<TangentPointDouble3> Operands;
    public ValueArgument<Single> Lerp;
    public readonly ValueOutput<double3> Interpolated;
    public readonly ValueOutput<double3> Tangent;

    /// <summary>
    /// Every path writes both outputs, so Interpolated and Tangent always come from the same
    /// evaluation.
    /// </summary>
    protected override void ComputeOutputs(ExecutionContext context)
    {
        // An empty list yields zero vectors for both outputs before Lerp is read.
        if(Operands.Count == 0)
        {
            Interpolated.Write(default(double3), context);
            Tangent.Write(default(double3), context);
            return;
        }
        // Lerp is the only argument, so it is read at position 0; the operands come from the input
        // list instead.
        float lerp = 0.ReadValue<float>(context);
        // NaN fails both comparisons below and would reach the cast to int, so it is caught here
        // and written out as NaN on both outputs.
        if(float.IsNaN(lerp))
        {
            Interpolated.Write(double3.NaN, context);
            Tangent.Write(double3.NaN, context);
            return;
        }

        // At or before the start, the point is the first operand itself and the tangent is the
        // first segment's tangent at t = 0.
        if (lerp <= 0)
        {
            TangentPointDouble3 index0 = Operands.Evaluate(0, context, default(TangentPointDouble3));
            TangentPointDouble3 index1 = Operands.Evaluate(1, context, default(TangentPointDouble3));

            Interpolated.Write(index0.value, context);
            Tangent.Write(MathX.BezierTangent(index0.value, index1.value, index0.tangent, index1.tangent, 0f), context);
        }
        else if (lerp >= Operands.Count - 1)
        {
            // At or past index Count - 1, the point clamps to the last operand and the tangent
            // comes from the final segment at t = 1; with 4 operands, any Lerp from 3 upward lands
            // here.
            TangentPointDouble3 index0 = Operands.Evaluate(Operands.Count - 2, context, default(TangentPointDouble3));
            TangentPointDouble3 index1 = Operands.Evaluate(Operands.Count - 1, context, default(TangentPointDouble3));

            Interpolated.Write(index1.value, context);
            Tangent.Write(MathX.BezierTangent(index0.value, index1.value, index0.tangent, index1.tangent, 1f), context);
        }
        else
        {
            // Example: Lerp 2.3 over 4 operands gives index 2 and a local parameter of about 0.3
            // on the segment from operand 2 to operand 3; index + 1 stays in range because Lerp is
            // below Count - 1 on this path.
            int index = (int)lerp;
            lerp = lerp - index;

            var item = Operands.Evaluate(index, context, default(TangentPointDouble3));
            var next = Operands.Evaluate(index + 1, context, default(TangentPointDouble3));
            // Position and tangent use the same control values and parameter, so the tangent
            // describes the curve at the written point.
            Interpolated.Write(MathX.BezierCurve(item.value, next.value, item.tangent, next.tangent, lerp), context);
            Tangent.Write(MathX.BezierTangent(item.value, next.value, item.tangent, next.tangent, lerp), context);
        }
    }

    /// <summary>
    /// Creates the operand list and passes this node to each output it constructs.
    /// </summary>
    public MultiBezierCurve_Double3()
    {
        Operands = new ValueInputList<TangentPointDouble3>();
        Interpolated = new ValueOutput<double3>(this);
        Tangent = new ValueOutput<double3>(this);
    }
}

[NodeName("Slerp")]
[NodeCategory("Math/Interpolation")]
[NodeOverload("Core.Math.Slerp")]
public class Slerp_Double3 : ValueFunctionNode<ExecutionContext, double3>
{
    public ValueArgument<double3> From;
    public ValueArgument<double3> To;
    public ValueArgument<Single> Lerp;

    protected override double3 Compute(ExecutionContext context)
    {
        // From, To and Lerp are read at positions 0, 1 and 2, matching their declaration order.
        var from = 0.ReadValue<double3>(context);
        var to = 1.ReadValue<double3>(context);
        var t = 2.ReadValue<float>(context);
        return MathX.Slerp(from, ref to, t);
    }
}

[NodeName("Slerp")]
[NodeCategory("Math/Interpolation")]
[NodeOverload("Core.Math.MultiSlerp")]
public class MultiSlerp_Double3 : ValueFunctionNode<ExecutionContext, double3>
{
    public readonly ValueInputList<double3> Operands;
    public ValueArgument<Single> Lerp;

    /// <summary>
    /// Same segment scheme as the Bezier node, but it returns the operand itself at the clamped
    /// ends; Lerp 1.5 over 3 points slerps halfway from operand 1 to operand 2.
    /// </summary>
    protected override double3 Compute(ExecutionContext context)
    {
        // An empty list returns the zero vector, and a NaN Lerp returns NaN instead of reaching
        // the int cast.
        if (Operands.Count == 0) return default(double3);
        float lerp = 0.ReadValue<float>(context);
        if (float.IsNaN(lerp)) return double3.NaN;
        if (lerp <= 0) return Operands.Evaluate(0, context);
        if (lerp >= Operands.Count - 1) return Operands.Evaluate(Operands.Count - 1, context);
        int index = (int)lerp;
        lerp = lerp - index;
        var item = Operands.Evaluate(index, context);
        var next = Operands.Evaluate(index + 1, context);
        return MathX.Slerp(item, ref next, lerp);
    }

    public MultiSlerp_Double3()
    {
        Operands = new ValueInputList<double3>();
    }
}

[NodeName("SlerpWithMagnitude")]
[NodeCategory("Math/Interpolation")]
[NodeOverload("Core.Math.SlerpWithMagnitude")]
public class SlerpWithMagnitude_Double3 : ValueFunctionNode<ExecutionContext, double3>
{
    public ValueArgument<double3> From;
    public ValueArgument<double3> To;
    public ValueArgument<Single> Lerp;

    protected override double3 Compute(ExecutionContext context)
    {
        var from = 0.ReadValue<double3>(context);
        var to = 1.ReadValue<double3>(context);
        var t = 2.ReadValue<float>(context);
        return MathX.SlerpWithMagnitude(ref from, ref to, t);
    }
}

[NodeName("SlerpWithMagnitude")]
[NodeCategory("Math/Interpolation")]
[NodeOverload("Core.Math.MultiSlerpWithMagnitude")]
public class MultiSlerpWithMagnitude_Double3 : ValueFunctionNode<ExecutionContext, double3>
{
    public readonly ValueInputList<double3> Operands;
    public ValueArgument<Single> Lerp;

    protected override double3 Compute(ExecutionContext context)
    {
        // Mirrors the multi-slerp node and differs only in calling SlerpWithMagnitude on the
        // chosen pair.
        if (Operands.Count == 0) return default(double3);
        float lerp = 0.ReadValue<float>(context);
        if (float.IsNaN(lerp)) return double3.NaN;
        if (lerp <= 0) return Operands.Evaluate(0, context);
        if (lerp >= Operands.Count - 1) return Operands.Evaluate(Operands.Count - 1, context);
        int index = (int)lerp;
        lerp = lerp - index;
        var item = Operands.Evaluate(index, context);
        var next = Operands.Evaluate(index + 1, context);
        return MathX.SlerpWithMagnitude(ref item, ref next, lerp);
    }

    public MultiSlerpWithMagnitude_Double3()
    {
        Operands = new ValueInputList<double3>();
    }
}

[NodeName("n√x")]
[NodeOverload("Core.Math.NthRoot")]
[NodeCategory("Math")]
public class NthRoot_Double3 : ValueFunctionNode<ExecutionContext, double3>
{
    public ValueArgument<double3> Value;
    public ValueArgument<float> N;

    protected override double3 Compute(ExecutionContext context)
    {
        var value = 0.ReadValue<double3>(context);
        var n = 1.ReadValue<float>(context);
        // The exponent 1/n is divided in float and then widened to double, so n = 2 raises each
        // component to 0.5, while n = 0 gives an infinite exponent.
        return MathX.Pow(ref value, (double)(1f / n));
    }
}

[NodeName("Avg")]
[NodeCategory("Math")]
[NodeOverload("Core.Math.Avg")]
public class Avg_Double3 : ValueFunctionNode<ExecutionContext, double3>
{
    public ValueArgument<double3> A;
    public ValueArgument<double3> B;

    protected override double3 Compute(ExecutionContext context)
    {
        var a = 0.ReadValue<double3>(context);
        var b = 1.ReadValue<double3>(context);
        return MathX.Average(ref a, ref b);
    }
}

[NodeName("Avg")]
[NodeCategory("Math")]
[NodeOverload("Core.Math.AvgMulti")]
public class AvgMulti_Double3 : ValueFunctionNode<ExecutionContext, double3>
{
    public readonly ValueArgumentList<double3> Operands;

    public AvgMulti_Double3()
    {
        Operands = new ValueArgumentList<double3>();
    }

    /// <summary>
    /// Sums every operand and divides by the count; inputs (1,2,3) and (3,4,5) give (2,3,4).
    /// </summary>
    protected override double3 Compute(ExecutionContext context)
    {
        double3 num = double3.Zero;
        // Returning zero here keeps the division below from dividing by a count of 0.
        if (Operands.Count == 0)
        {
            return num;
        }
        for (int i = 0; i < Operands.Count; i++)
        {
            num += Operands.ReadValue(i, context);
        }
        return num / (double)Operands.Count;
    }
}

[NodeName("Repeat 01")]
[NodeCategory("Math")]
[NodeOverload("Core.Math.Repeat01")]
public class Repeat01_Double3 : ValueFunctionNode<ExecutionContext, double3>
{
    public ValueArgument<double3> Value;

    protected override double3 Compute(ExecutionContext context)
    {
        var value = 0.ReadValue<double3>(context);
        // MathX.Repeat is called with a period of 1d on the whole vector.
        return MathX.Repeat(ref value, 1d);
    }
}
