/*
 * Wraps MathX.Sqrt as a float node that returns the square root of N, so 9 gives 3; negative N
 * goes to MathX.Sqrt unchecked.
 */
using System;
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math;

[NodeName("√n")]
[NodeCategory("Math")]
[NodeOverload("Core.Math.Sqrt")]
public class Sqrt_Float : ValueFunctionNode<ExecutionContext, float>
{
    public ValueArgument<float> N;

    protected override float Compute(ExecutionContext context)
    {
        return MathX.Sqrt(((IReadable<float>)N).ReadValue(context));
    }
}
