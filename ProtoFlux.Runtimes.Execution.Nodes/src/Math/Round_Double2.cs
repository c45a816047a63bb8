/*
 * Round node for double2: Compute reads N and returns MathX.Round of it, keeping the double2 type,
 * while RoundToInt_Double2 produces an int2.
 */
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using Elements.Core;
using System;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math;

[NodeName("Round", false)]
[NodeCategory("Math")]
[NodeOverload("Core.Math.Round")]
public class Round_Double2 : ValueFunctionNode<ExecutionContext, double2>
{
    public ValueArgument<double2> N;
    protected override double2 Compute(ExecutionContext context) => MathX.Round(context.ReadValue(N));
}
