/*
 * Tests whether a DateTime falls between Min and Max by passing the three inputs to
 * MathX.IsBetween.
 */
using Elements.Core;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.TimeAndDate;

[NodeCategory("Time")]
[NodeName("Is Between", false)]
[NodeOverload("Core.Math.IsBetween")]
public class IsBetween_DateTime : ValueFunctionNode<ExecutionContext, bool>
{
    public ValueArgument<System.DateTime> Value;
    public ValueArgument<System.DateTime> Min;
    public ValueArgument<System.DateTime> Max;

    /// <summary>
    /// The argument order is the value, then the lower bound, then the upper bound.
    /// </summary>
    protected override bool Compute(ExecutionContext context) 
        => MathX.IsBetween(Value.ReadValue(context), Min.ReadValue(context), Max.ReadValue(context));
}
