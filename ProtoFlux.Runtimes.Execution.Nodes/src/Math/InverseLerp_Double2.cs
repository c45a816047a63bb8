/*
 * Inverse-lerp node over double2 values. Compute reads From, To and Value from the context and
 * passes them to MathX.InverseLerp in exactly that order, then returns that call's double2 result.
 */
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using Elements.Core;
using System;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math;

[NodeCategory("Math/Interpolation")]
[NodeName("Inverse Lerp", false)]
[NodeOverload("Core.Math.InverseLerp")]
public class InverseLerp_Double2 : ValueFunctionNode<ExecutionContext, double2>
{
    public ValueArgument<double2> From;
    public ValueArgument<double2> To;
    public ValueArgument<double2> Value;
    protected override double2 Compute(ExecutionContext context) => MathX.InverseLerp(context.ReadValue(From), context.ReadValue(To), context.ReadValue(Value));
}
