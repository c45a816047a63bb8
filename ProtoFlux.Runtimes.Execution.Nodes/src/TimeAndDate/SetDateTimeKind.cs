/*
 * Relabels a DateTime's Kind without converting it: the ticks stay, so 12:00 Utc set to Local
 * still reads 12:00.
 */
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.TimeAndDate;

[NodeCategory("Time/DateTime")]
public class SetDateTimeKind : ValueFunctionNode<ExecutionContext, System.DateTime>
{
    public ValueArgument<System.DateTime> DateTime;
    public ValueArgument<System.DateTimeKind> Kind;

    protected override System.DateTime Compute(ExecutionContext context)
        => System.DateTime.SpecifyKind(DateTime.ReadValue(context), Kind.ReadValue(context));
}
