/*
 * Inverse-tangent node for a double2: Compute reads the single input N from the context and
 * returns MathX.Atan of it without further processing.
 */
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using Elements.Core;
using System;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math;

[NodeName("Tan<sup>-1", false)]
[NodeCategory("Math/Trigonometry")]
[NodeOverload("Core.Math.Atan")]
public class Atan_Double2 : ValueFunctionNode<ExecutionContext, double2>
{
    public ValueArgument<double2> N;
    protected override double2 Compute(ExecutionContext context) => MathX.Atan(context.ReadValue(N));
}
