/*
 * Atan2 node for two double2 inputs: Compute reads Y first, then X, from the execution context and
 * returns MathX.Atan2(Y, X) as a double2.
 */
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using Elements.Core;
using System;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math;

[NodeName("Atan2", false)]
[NodeCategory("Math/Trigonometry")]
[NodeOverload("Core.Math.Atan2")]
public class Atan2_Double2 : ValueFunctionNode<ExecutionContext, double2>
{
    public ValueArgument<double2> Y;
    public ValueArgument<double2> X;
    protected override double2 Compute(ExecutionContext context) => MathX.Atan2(context.ReadValue(Y), context.ReadValue(X));
}
