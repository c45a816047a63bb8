/*
 * Floor node for double2: Compute reads N and returns MathX.Floor of it as a double2, while
 * FloorToInt_Double2 yields an int2 instead.
 */
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using Elements.Core;
using System;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math;

[NodeName("Floor", false)]
[NodeCategory("Math")]
[NodeOverload("Core.Math.Floor")]
public class Floor_Double2 : ValueFunctionNode<ExecutionContext, double2>
{
    public ValueArgument<double2> N;
    protected override double2 Compute(ExecutionContext context) => MathX.Floor(context.ReadValue(N));
}
