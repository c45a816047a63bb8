/*
 * Passes double4 Value to MathX.Repeat with 1.0 as the second argument and returns the result.
 */
using System;
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math;

[NodeName("Repeat 01", false)]
[NodeCategory("Math")]
[NodeOverload("Core.Math.Repeat01")]
public class Repeat01_Double4 : ValueFunctionNode<ExecutionContext, double4>
{
    public ValueArgument<double4> Value;

    protected override double4 Compute(ExecutionContext context)
    {
        double4 val = Value.ReadValue(context);
        // 1.0 is a double literal, matching the double4 overload.
        return MathX.Repeat(in val, 1.0);
    }
}
