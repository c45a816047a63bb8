/*
 * Sign node for double2: the read vector first goes through MathX.FilterNaN with a default double2
 * as the fallback, and then MathX.Sign is applied to that result.
 */
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using Elements.Core;
using System;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math;

[NodeName("Sign", false)]
[NodeCategory("Math")]
[NodeOverload("Core.Math.Sign")]
public class Sign_Double2 : ValueFunctionNode<ExecutionContext, double2>
{
    public ValueArgument<double2> N;
    protected override double2 Compute(ExecutionContext context) => MathX.Sign(MathX.FilterNaN(context.ReadValue(N), new double2()));
}
