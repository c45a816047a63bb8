/*
 * Returns the average of double4 inputs A and B, as computed by MathX.Average.
 */
using System;
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math;

[NodeCategory("Math")]
[NodeOverload("Core.Math.Avg")]
[NodeName("Avg", false)]
public class Avg_Double4 : ValueFunctionNode<ExecutionContext, double4>
{
    public ValueArgument<double4> A;

    public ValueArgument<double4> B;

    protected override double4 Compute(ExecutionContext context)
    {
        double4 val = A.ReadValue(context);
        double4 val2 = B.ReadValue(context);
        // Both inputs are read first and then handed to MathX.Average with in.
        return MathX.Average(in val, in val2);
    }
}
