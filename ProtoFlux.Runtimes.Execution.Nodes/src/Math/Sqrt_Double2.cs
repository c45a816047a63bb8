/*
 * Square-root node for double2: Compute reads N and returns MathX.Sqrt of it, and the input gets
 * no sign or NaN handling before the call.
 */
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using Elements.Core;
using System;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math;

[NodeName("√n", false)]
[NodeCategory("Math")]
[NodeOverload("Core.Math.Sqrt")]
public class Sqrt_Double2 : ValueFunctionNode<ExecutionContext, double2>
{
    public ValueArgument<double2> N;
    protected override double2 Compute(ExecutionContext context) => MathX.Sqrt(context.ReadValue(N));
}
