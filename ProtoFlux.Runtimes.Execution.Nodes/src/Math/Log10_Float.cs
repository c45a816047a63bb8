/*
 * Wraps MathX.Log10 as a float node that reads N from the execution context and returns its
 * base-10 logarithm, so 100 gives 2.
 */
using System;
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math;

[NodeName("Log<sub>e10")]
[NodeCategory("Math")]
[NodeOverload("Core.Math.Log10")]
public class Log10_Float : ValueFunctionNode<ExecutionContext, float>
{
    public ValueArgument<float> N;

    protected override float Compute(ExecutionContext context)
    {
        return MathX.Log10(((IReadable<float>)N).ReadValue(context));
    }
}
