/*
 * Mirror of the mixed Atan2 overload: a scalar double Y and a double2 X are read from the context
 * and handed to MathX.Atan2, yielding a double2.
 */
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using Elements.Core;
using System;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math;

[NodeCategory("Math/Trigonometry")]
[NodeOverload("Core.Math.Atan2")]
public class Atan2_Double_Double2 : ValueFunctionNode<ExecutionContext, double2>
{
    public ValueArgument<double> Y;
    public ValueArgument<double2> X;
    protected override double2 Compute(ExecutionContext context) => MathX.Atan2(context.ReadValue(Y), context.ReadValue(X));
}
