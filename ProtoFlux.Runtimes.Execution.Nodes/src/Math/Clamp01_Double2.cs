/*
 * Clamp01 node for double2: the input N is read from the execution context and passed straight to
 * MathX.Clamp01, and that call's result is returned.
 */
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using Elements.Core;
using System;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math;

[NodeName("Clamp01", false)]
[NodeCategory("Math")]
[NodeOverload("Core.Math.Clamp01")]
public class Clamp01_Double2 : ValueFunctionNode<ExecutionContext, double2>
{
    public ValueArgument<double2> N;
    protected override double2 Compute(ExecutionContext context) => MathX.Clamp01(context.ReadValue(N));
}
