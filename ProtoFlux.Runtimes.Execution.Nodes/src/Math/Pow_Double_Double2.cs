/*
 * Mixed power overload that takes a scalar double N with a double2 Power. MathX.Pow receives the
 * base first and returns the double2 result.
 */
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using Elements.Core;
using System;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math;

[NodeCategory("Math")]
[NodeOverload("Core.Math.Pow")]
public class Pow_Double_Double2 : ValueFunctionNode<ExecutionContext, double2>
{
    public ValueArgument<double> N;
    public ValueArgument<double2> Power;
    protected override double2 Compute(ExecutionContext context) => MathX.Pow(context.ReadValue(N), context.ReadValue(Power));
}
