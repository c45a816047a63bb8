/*
 * Range-test node for double2 values that returns a single bool. Compute reads Value, Min and Max
 * and forwards them in that order to MathX.IsBetween, so the step from vectors to one bool happens
 * inside that call.
 */
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using Elements.Core;
using System;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math;

[NodeName("Is Between", false)]
[NodeCategory("Math")]
[NodeOverload("Core.Math.IsBetween")]
public class IsBetween_Double2 : ValueFunctionNode<ExecutionContext, bool>
{
    public ValueArgument<double2> Value;
    public ValueArgument<double2> Min;
    public ValueArgument<double2> Max;
    protected override bool Compute(ExecutionContext context) => MathX.IsBetween(context.ReadValue(Value), context.ReadValue(Min), context.ReadValue(Max));
}
