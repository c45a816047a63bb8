/*
 * Exponential node for double2: Compute reads N and returns MathX.Exp of it, and no input checks
 * run before the call.
 */
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using Elements.Core;
using System;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math;

[NodeName("e<sup>n", false)]
[NodeCategory("Math")]
[NodeOverload("Core.Math.Exp")]
public class Exp_Double2 : ValueFunctionNode<ExecutionContext, double2>
{
    public ValueArgument<double2> N;
    protected override double2 Compute(ExecutionContext context) => MathX.Exp(context.ReadValue(N));
}
