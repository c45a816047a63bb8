/*
 * A double graph node that eases Time through MathX's ease-in/out rebound function, with a
 * ReboundAmplitude input that defaults to 1.
 */
using System;
using Elements.Core;
using ProtoFlux.Core;

#pragma warning disable CS1591

namespace ProtoFlux.Runtimes.Execution.Nodes.Math.Easing;

[NodeCategory("Math/Easing")]
[NodeName("Ease- In/Out Rebound")]
[NodeOverload("Core.Math.Easing.InOutRebound")]
public class EaseInOutReboundDouble : ValueFunctionNode<ExecutionContext, double>
{
    public ValueArgument<double> Time;

    [DefaultValue(1f)]
    public ValueArgument<double> ReboundAmplitude;
    /// <summary>
    /// Index 0 reads Time and index 1 reads ReboundAmplitude, following their declaration order;
    /// the three arguments between them are constants.
    /// </summary>
    protected override double Compute(ExecutionContext context) => MathX.EaseInOutReboundDouble(0.ReadValue<double>(context), 0, 1, 1, 1.ReadValue<double>(context));
}
