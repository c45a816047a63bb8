/*
 * Wraps MathX.Atan2 as a float node that reads the inputs Y and X from the execution context and
 * returns the angle they define.
 */
using System;
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math;

[NodeName("Atan2")]
[NodeCategory("Math/Trigonometry")]
[NodeOverload("Core.Math.Atan2")]
public class Atan2_Float : ValueFunctionNode<ExecutionContext, float>
{
    public ValueArgument<float> Y;

    public ValueArgument<float> X;

    protected override float Compute(ExecutionContext context)
    {
        // Y goes first and X second, which is the Atan2(y, x) order; with Y=1 and X=0 this gives
        // π/2, while swapping them would give 0.
        return MathX.Atan2(((IReadable<float>)Y).ReadValue(context), ((IReadable<float>)X).ReadValue(context));
    }
}
