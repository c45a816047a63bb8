/*
 * Delta-angle node that reduces two double2 vectors to a single double. Compute reads From and To
 * and passes them, in that order, to MathX.DeltaAngle, which provides the scalar result.
 */
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using Elements.Core;
using System;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math;

[NodeCategory("Math/Vectors")]
[NodeName("Delta Angle", false)]
[NodeOverload("Core.Math.VectorDeltaAngle")]
public class VectorDeltaAngle_Double2 : ValueFunctionNode<ExecutionContext, double>
{
    public ValueArgument<double2> From;
    public ValueArgument<double2> To;
    protected override double Compute(ExecutionContext context) => MathX.DeltaAngle(context.ReadValue(From), context.ReadValue(To));
}
