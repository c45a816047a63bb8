/*
 * Subtracts a TimeSpan from a DateTime, clamping instead of throwing when the result leaves the
 * DateTime range.
 */
using ProtoFlux.Core;
using System;

namespace ProtoFlux.Runtimes.Execution.Nodes.TimeAndDate;

[NodeCategory("Time")]
[NodeName("-", true)]
[NodeOverload("Core.Operators.Sub")]
public class Sub_DateTime_TimeSpan : ValueFunctionNode<ExecutionContext, System.DateTime>
{
    public ValueArgument<System.DateTime> A;
    public ValueArgument<System.TimeSpan> B;

    protected override System.DateTime Compute(ExecutionContext context)
    {
        var a = A.ReadValue(context);
        var b = B.ReadValue(context);
        try
        {
            return a.Subtract(b);
        }
        catch (ArgumentOutOfRangeException)
        {
            // This mirrors addition: a positive span underflows to MinValue, and a negative one
            // overflows to MaxValue.
            return b.Ticks > 0 ? System.DateTime.MinValue : System.DateTime.MaxValue;
        }
    }
}
