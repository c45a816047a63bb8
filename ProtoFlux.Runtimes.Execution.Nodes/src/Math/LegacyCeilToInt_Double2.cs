/*
 * Legacy ceil-to-integer node: it reads a double2 N and returns the int2 from
 * MathX.LegacyCeilToInt. CeilToInt_Double2 names this type in its FeatureUpgradeReplacement
 * attribute.
 */
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using Elements.Core;
using System;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math;

[NodeName("LegacyCeilToInt", false)]
[NodeCategory("Math")]
[NodeOverload("Core.Math.LegacyCeilToInt")]
public class LegacyCeilToInt_Double2 : ValueFunctionNode<ExecutionContext, int2>
{
    public ValueArgument<double2> N;
    protected override int2 Compute(ExecutionContext context) => MathX.LegacyCeilToInt(context.ReadValue(N));
}
