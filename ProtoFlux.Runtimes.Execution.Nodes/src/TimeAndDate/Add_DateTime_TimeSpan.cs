/*
 * Adds a TimeSpan to a DateTime, clamping to the DateTime range instead of throwing when the sum
 * leaves it.
 */
using ProtoFlux.Core;
using System;

namespace ProtoFlux.Runtimes.Execution.Nodes.TimeAndDate;

[NodeName("+", true)]
[NodeCategory("Time")]
[NodeOverload("Core.Operators.Add")]
public class Add_DateTime_TimeSpan : ValueFunctionNode<ExecutionContext, System.DateTime>
{
    public ValueArgument<System.DateTime> A;
    public ValueArgument<System.TimeSpan> B;

    protected override System.DateTime Compute(ExecutionContext context)
    {
        var a = A.ReadValue(context);
        var b = B.ReadValue(context);
        try
        {
            return a.Add(b);
        }
        catch (ArgumentOutOfRangeException)
        {
            // A zero span cannot overflow, so only the sign matters: positive clamps to MaxValue,
            // negative to MinValue, both with Kind Unspecified.
            return b.Ticks > 0 ? System.DateTime.MaxValue : System.DateTime.MinValue;
        }
    }
}
