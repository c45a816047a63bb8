/*
 * Natural-log node for double2: Compute calls the single-argument MathX.Log on N, while the LogN
 * nodes call the two-argument form with an added base.
 */
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using Elements.Core;
using System;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math;

[NodeName("Log<sub>e", false)]
[NodeCategory("Math")]
[NodeOverload("Core.Math.Log")]
public class Log_Double2 : ValueFunctionNode<ExecutionContext, double2>
{
    public ValueArgument<double2> N;
    protected override double2 Compute(ExecutionContext context) => MathX.Log(context.ReadValue(N));
}
