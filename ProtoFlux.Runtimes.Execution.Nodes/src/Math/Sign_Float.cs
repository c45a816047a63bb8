/*
 * Returns the sign of float N as a float, after N first goes through MathX.FilterNaN.
 */
using System;
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math;

[NodeName("Sign")]
[NodeCategory("Math")]
[NodeOverload("Core.Math.Sign")]
public class Sign_Float : ValueFunctionNode<ExecutionContext, float>
{
    public ValueArgument<float> N;

    protected override float Compute(ExecutionContext context)
    {
        // FilterNaN runs before Sign and takes 0f as its second argument, so Sign receives
        // FilterNaN's result and not N itself.
        return MathX.Sign(MathX.FilterNaN(((IReadable<float>)N).ReadValue(context), 0f));
    }
}
