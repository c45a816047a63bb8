/*
 * Wraps a raw tick count as a TimeSpan. A tick is 100 nanoseconds, so 10,000,000 gives one second,
 * and any long is accepted.
 */
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.TimeAndDate;

/// <summary>
/// Implements <see cref="System.TimeSpan.FromTicks(long)"/>
/// </summary>
[NodeCategory("Time/Timespan")]
public class TimeSpanFromTicks : ValueFunctionNode<ExecutionContext, System.TimeSpan>
{
    public ValueArgument<long> Value;

    protected override System.TimeSpan Compute(ExecutionContext context) => System.TimeSpan.FromTicks(Value.ReadValue(context));
}
