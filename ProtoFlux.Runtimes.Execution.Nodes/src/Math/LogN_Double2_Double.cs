/*
 * Mixed LogN overload that takes a double2 N with a scalar double Base. It shares the
 * Core.Math.LogN group and calls the two-argument MathX.Log with the value first.
 */
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using Elements.Core;
using System;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math;

[NodeCategory("Math")]
[NodeOverload("Core.Math.LogN")]
public class LogN_Double2_Double : ValueFunctionNode<ExecutionContext, double2>
{
    public ValueArgument<double2> N;
    public ValueArgument<double> Base;
    protected override double2 Compute(ExecutionContext context) => MathX.Log(context.ReadValue(N), context.ReadValue(Base));
}
