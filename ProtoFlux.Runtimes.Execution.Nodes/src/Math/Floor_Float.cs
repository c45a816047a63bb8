/*
 * Wraps MathX.Floor as a float-to-float node; the result stays a float, so -1.5 yields -2.0 and no
 * int is produced.
 */
using System;
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math;

[NodeName("Floor")]
[NodeCategory("Math")]
[NodeOverload("Core.Math.Floor")]
public class Floor_Float : ValueFunctionNode<ExecutionContext, float>
{
    public ValueArgument<float> N;

    protected override float Compute(ExecutionContext context)
    {
        return MathX.Floor(((IReadable<float>)N).ReadValue(context));
    }
}
