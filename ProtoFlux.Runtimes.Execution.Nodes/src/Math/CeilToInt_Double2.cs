/*
 * Ceil-to-integer node that turns a double2 into an int2 through MathX.CeilToInt. Its
 * FeatureUpgradeReplacement attribute names LegacyCeilToInt_Double2, with NetCore and 0 as the
 * other arguments.
 */
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using Elements.Core;
using Elements.Data;
using System;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math;

[FeatureUpgradeReplacement("NetCore", 0, typeof(LegacyCeilToInt_Double2))]
[NodeName("CeilToInt", false)]
[NodeCategory("Math")]
[NodeOverload("Core.Math.CeilToInt")]
public class CeilToInt_Double2 : ValueFunctionNode<ExecutionContext, int2>
{
    public ValueArgument<double2> N;
    protected override int2 Compute(ExecutionContext context) => MathX.CeilToInt(context.ReadValue(N));
}
