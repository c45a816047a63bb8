/*
 * Wraps MathX.Log as a float node that returns the natural logarithm of N, so e gives 1;
 * non-positive N goes straight to MathX.Log.
 */
using System;
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math;

[NodeName("Log<sub>e")]
[NodeCategory("Math")]
[NodeOverload("Core.Math.Log")]
public class Log_Float : ValueFunctionNode<ExecutionContext, float>
{
    public ValueArgument<float> N;

    protected override float Compute(ExecutionContext context)
    {
        return MathX.Log(((IReadable<float>)N).ReadValue(context));
    }
}
