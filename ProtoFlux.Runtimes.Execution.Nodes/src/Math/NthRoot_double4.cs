/*
 * Returns the Nth root of double4 Value by raising it to 1/N with MathX.Pow.
 */
using System;
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math;

[NodeName("n√x", false)]
[NodeOverload("Core.Math.NthRoot")]
[NodeCategory("Math")]
public class NthRoot_Double4 : ValueFunctionNode<ExecutionContext, double4>
{
    public ValueArgument<double4> Value;

    public ValueArgument<float> N;

    protected override double4 Compute(ExecutionContext context)
    {
        double4 val = Value.ReadValue(context);
        // 1f / N is float division, so N = 2 gives 0.5 and N = 0 gives positive infinity rather
        // than an exception.
        return MathX.Pow(in val, 1f / N.ReadValue(context));
    }
}
