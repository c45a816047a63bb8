/*
 * Base-10 logarithm node for double2: Compute reads N and returns MathX.Log10 of it directly, and
 * the input is not filtered first.
 */
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using Elements.Core;
using System;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math;

[NodeName("Log<sub>e10", false)]
[NodeCategory("Math")]
[NodeOverload("Core.Math.Log10")]
public class Log10_Double2 : ValueFunctionNode<ExecutionContext, double2>
{
    public ValueArgument<double2> N;
    protected override double2 Compute(ExecutionContext context) => MathX.Log10(context.ReadValue(N));
}
