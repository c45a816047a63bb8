/*
 * Interpolates along a list of double4 operands. The integer part of Lerp picks a neighbouring
 * pair, and its fractional part drives MathX.SlerpWithMagnitude between them.
 */
using System;
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math;

[NodeCategory("Math/Interpolation")]
[NodeOverload("Core.Math.MultiSlerpWithMagnitude")]
[NodeName("SlerpWithMagnitude", false)]
public class MultiSlerpWithMagnitude_Double4 : ValueFunctionNode<ExecutionContext, double4>
{
    public readonly ValueInputList<double4> Operands;

    public ValueArgument<float> Lerp;

    protected override double4 Compute(ExecutionContext context)
    {
        // With no operands the default double4 is returned before Lerp is read.
        if (Operands.Count == 0)
        {
            return default(double4);
        }
        float t = Lerp.ReadValue(context);
        // NaN is caught first because every comparison with NaN is false, so it would otherwise
        // slip past both clamps below.
        if (float.IsNaN(t))
        {
            return double4.NaN;
        }
        if (t <= 0f)
        {
            return Operands.Evaluate(0, context, default(double4));
        }
        if (t >= (float)(Operands.Count - 1))
        {
            return Operands.Evaluate(Operands.Count - 1, context, default(double4));
        }
        // Example with three operands and Lerp 1.4: num is 1, t becomes 0.4, and the result slerps
        // from operand 1 toward operand 2 at 0.4.
        int num = (int)t;
        t -= (float)num;
        double4 val = Operands.Evaluate(num, context, default(double4));
        double4 val2 = Operands.Evaluate(num + 1, context, default(double4));
        return MathX.SlerpWithMagnitude(in val, in val2, t);
    }

    public MultiSlerpWithMagnitude_Double4()
    {
        Operands = new ValueInputList<double4>();
    }
}
