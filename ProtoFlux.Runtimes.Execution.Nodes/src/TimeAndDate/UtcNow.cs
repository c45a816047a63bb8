/*
 * Returns the current system time in UTC, with Kind Utc, read on every evaluation.
 */
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.TimeAndDate;

[NodeCategory("Time")]
[ContinuouslyChanging]
public class UtcNow : ValueFunctionNode<ExecutionContext, System.DateTime>
{
    protected override System.DateTime Compute(ExecutionContext context)
        => System.DateTime.UtcNow;
}
