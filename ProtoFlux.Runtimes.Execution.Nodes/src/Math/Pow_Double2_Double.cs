/*
 * Mixed power overload that raises a double2 N to a scalar double Power through MathX.Pow. It is
 * registered under the shared Core.Math.Pow group.
 */
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using Elements.Core;
using System;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math;

[NodeCategory("Math")]
[NodeOverload("Core.Math.Pow")]
public class Pow_Double2_Double : ValueFunctionNode<ExecutionContext, double2>
{
    public ValueArgument<double2> N;
    public ValueArgument<double> Power;
    protected override double2 Compute(ExecutionContext context) => MathX.Pow(context.ReadValue(N), context.ReadValue(Power));
}
