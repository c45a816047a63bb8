/*
 * Power node in which both the base N and the exponent Power are double2. Compute reads them and
 * returns MathX.Pow(N, Power), with the base passed first.
 */
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using Elements.Core;
using System;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math;

[NodeName("n<sup>y", false)]
[NodeCategory("Math")]
[NodeOverload("Core.Math.Pow")]
public class Pow_Double2 : ValueFunctionNode<ExecutionContext, double2>
{
    public ValueArgument<double2> N;
    public ValueArgument<double2> Power;
    protected override double2 Compute(ExecutionContext context) => MathX.Pow(context.ReadValue(N), context.ReadValue(Power));
}
