/*
 * Builds a DateTime from separate components. Unconnected Year, Month and Day are filled from the
 * current local date, and invalid components produce default.
 */
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.TimeAndDate;

[NodeCategory("Time/DateTime")]
public class ConstructDateTime : ValueFunctionNode<ExecutionContext, System.DateTime>
{
    public ValueArgument<int> Year;
    public ValueArgument<int> Month;
    public ValueArgument<int> Day;
    public ValueArgument<int> Hour;
    public ValueArgument<int> Minute;
    public ValueArgument<int> Second;
    public ValueArgument<int> Millisecond;
    public ValueArgument<System.DateTimeKind> Kind;

    protected override System.DateTime Compute(ExecutionContext context)
    {
        // Read once, so year, month and day all come from the same instant.
        var defaultDateTime = System.DateTime.Now;
        // Only these three inputs check Source; the time components and Kind are always read.
        int year = Year.Source is null ? defaultDateTime.Year : Year.ReadValue(context);
        int month = Month.Source is null ? defaultDateTime.Month : Month.ReadValue(context);
        int day = Day.Source is null ? defaultDateTime.Day : Day.ReadValue(context);
        try
        {
            return new System.DateTime(
                year: year,
                month: month,
                day: day,
                hour: Hour.ReadValue(context),
                minute: Minute.ReadValue(context),
                second: Second.ReadValue(context),
                millisecond: Millisecond.ReadValue(context),
                kind: Kind.ReadValue(context)
            );
        }
        catch
        {
            // Any exception, e.g. month 2 with day 30, gives default(DateTime): 0001-01-01
            // 00:00:00, Unspecified.
            return default;
        }
    }
}
