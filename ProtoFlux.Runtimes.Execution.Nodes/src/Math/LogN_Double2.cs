/*
 * Arbitrary-base logarithm node in which both N and Base are double2. Both values are read and
 * passed to the two-argument MathX.Log, with the value first and the base second.
 */
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using Elements.Core;
using System;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math;

[NodeName("Log<sub>N", false)]
[NodeCategory("Math")]
[NodeOverload("Core.Math.LogN")]
public class LogN_Double2 : ValueFunctionNode<ExecutionContext, double2>
{
    public ValueArgument<double2> N;
    public ValueArgument<double2> Base;
    protected override double2 Compute(ExecutionContext context) => MathX.Log(context.ReadValue(N), context.ReadValue(Base));
}
