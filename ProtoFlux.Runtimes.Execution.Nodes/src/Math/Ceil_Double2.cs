/*
 * Ceil node for double2 values: Compute reads N and returns MathX.Ceil of it, keeping the double2
 * type rather than converting to integers.
 */
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using Elements.Core;
using System;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math;

[NodeName("Ceil", false)]
[NodeCategory("Math")]
[NodeOverload("Core.Math.Ceil")]
public class Ceil_Double2 : ValueFunctionNode<ExecutionContext, double2>
{
    public ValueArgument<double2> N;
    protected override double2 Compute(ExecutionContext context) => MathX.Ceil(context.ReadValue(N));
}
