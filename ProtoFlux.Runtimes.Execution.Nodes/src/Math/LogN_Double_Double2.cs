/*
 * Mixed LogN overload that takes a scalar double N with a double2 Base. The result is still a
 * double2 from the two-argument MathX.Log, with the value passed before the base.
 */
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using Elements.Core;
using System;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math;

[NodeCategory("Math")]
[NodeOverload("Core.Math.LogN")]
public class LogN_Double_Double2 : ValueFunctionNode<ExecutionContext, double2>
{
    public ValueArgument<double> N;
    public ValueArgument<double2> Base;
    protected override double2 Compute(ExecutionContext context) => MathX.Log(context.ReadValue(N), context.ReadValue(Base));
}
