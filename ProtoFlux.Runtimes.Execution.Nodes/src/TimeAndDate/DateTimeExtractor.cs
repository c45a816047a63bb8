/*
 * Exposes single components of a DateTime as separate nodes. A generic base reads the input and
 * each subclass returns one property. No time-zone conversion happens, so Hour reflects whatever
 * Kind the value carries.
 */
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.TimeAndDate;

[NodeCategory("Time/DateTime")]
public abstract class DateTimeExtractor<T> : ValueFunctionNode<ExecutionContext, T>  where T: unmanaged
{
    /// <summary>
    /// Naming this field DateTime hides the type inside the class, so the type is written
    /// System.DateTime.
    /// </summary>
    public ValueArgument<System.DateTime> DateTime;

    protected abstract T Extract(System.DateTime datetime);

    protected override T Compute(ExecutionContext context)
        => Extract(DateTime.ReadValue(context));
}

[NodeName("Millisecond", false)]
public class DateTimeMillisecond : DateTimeExtractor<int>
{
    protected override int Extract(System.DateTime datetime) => datetime.Millisecond;
}

[NodeName("Second", false)]
public class DateTimeSecond : DateTimeExtractor<int>
{
    protected override int Extract(System.DateTime datetime) => datetime.Second;
}

[NodeName("Minute", false)]
public class DateTimeMinute : DateTimeExtractor<int>
{
    protected override int Extract(System.DateTime datetime) => datetime.Minute;
}

[NodeName("Hour", false)]
public class DateTimeHour : DateTimeExtractor<int>
{
    protected override int Extract(System.DateTime datetime) => datetime.Hour;
}

[NodeName("Day", false)]
public class DateTimeDay: DateTimeExtractor<int>
{
    protected override int Extract(System.DateTime datetime) => datetime.Day;
}

[NodeName("Month", false)]
public class DateTimeMonth : DateTimeExtractor<int>
{
    protected override int Extract(System.DateTime datetime) => datetime.Month;
}

[NodeName("Year", false)]
public class DateTimeYear : DateTimeExtractor<int>
{
    protected override int Extract(System.DateTime datetime) => datetime.Year;
}

[NodeName("Ticks", false)]
public class DateTimeTicks: DateTimeExtractor<long>
{
    /// <summary>
    /// Ticks count 100-nanosecond intervals since 0001-01-01 00:00; one second is 10,000,000.
    /// </summary>
    protected override long Extract(System.DateTime datetime) => datetime.Ticks;
}

[NodeName("Day of Week", false)]
public class DateTimeDayOfWeek : DateTimeExtractor<System.DayOfWeek>
{
    /// <summary>
    /// Returns the DayOfWeek enum, where Sunday is 0.
    /// </summary>
    protected override System.DayOfWeek Extract(System.DateTime datetime) => datetime.DayOfWeek;
}

[NodeName("Day of Year", false)]
public class DateTimeDayOfYear : DateTimeExtractor<int>
{
    /// <summary>
    /// Ranges from 1 to 366; 31 December of a leap year is 366.
    /// </summary>
    protected override int Extract(System.DateTime datetime) => datetime.DayOfYear;
}

/// <summary>
/// This class name matches System.DateTimeKind, so in this namespace the enum must be fully
/// qualified or the name resolves to this node type.
/// </summary>
[NodeName("Kind", false)]
public class DateTimeKind : DateTimeExtractor<System.DateTimeKind>
{
    protected override System.DateTimeKind Extract(System.DateTime datetime) => datetime.Kind;
}
