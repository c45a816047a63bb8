/*
 * Floor-to-integer node that converts a double2 to an int2 through MathX.FloorToInt. Its
 * FeatureUpgradeReplacement attribute names LegacyFloorToInt_Double2, with NetCore and 0 as the
 * other arguments.
 */
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using Elements.Core;
using Elements.Data;
using System;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math;

[FeatureUpgradeReplacement("NetCore", 0, typeof(LegacyFloorToInt_Double2))]
[NodeName("FloorToInt", false)]
[NodeCategory("Math")]
[NodeOverload("Core.Math.FloorToInt")]
public class FloorToInt_Double2 : ValueFunctionNode<ExecutionContext, int2>
{
    public ValueArgument<double2> N;
    protected override int2 Compute(ExecutionContext context) => MathX.FloorToInt(context.ReadValue(N));
}
