/*
 * Exposes parts of a TimeSpan. The int nodes give one component of the span, and the double nodes
 * give the whole span converted to a unit. A generic base reads the input and hands it to each
 * subclass's Extract.
 */
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.TimeAndDate;

[NodeCategory("Time/Timespan")]
public abstract class TimeSpanExtractor<T> : ValueFunctionNode<ExecutionContext, T>  where T : unmanaged
{
    public ValueArgument<System.TimeSpan> TimeSpan;

    protected abstract T Extract(System.TimeSpan timespan);

    protected override T Compute(ExecutionContext context)
        => Extract(TimeSpan.ReadValue(context));
}

[NodeName("Ticks", false)]
public class TimeSpanTicks: TimeSpanExtractor<long>
{
    protected override long Extract(System.TimeSpan timespan) => timespan.Ticks;
}

[NodeName("Milliseconds", false)]
public class TimeSpanMilliseconds : TimeSpanExtractor<int>
{
    /// <summary>
    /// Component nodes stay within their unit, e.g. 0 to 999 here, and take the span's sign: -90
    /// minutes gives Hours -1 and Minutes -30.
    /// </summary>
    protected override int Extract(System.TimeSpan timespan) => timespan.Milliseconds;
}

[NodeName("Seconds", false)]
public class TimeSpanSeconds : TimeSpanExtractor<int>
{
    protected override int Extract(System.TimeSpan timespan) => timespan.Seconds;
}

[NodeName("Minutes", false)]
public class TimeSpanMinutes : TimeSpanExtractor<int>
{
    protected override int Extract(System.TimeSpan timespan) => timespan.Minutes;
}

[NodeName("Hours", false)]
public class TimeSpanHours : TimeSpanExtractor<int>
{
    protected override int Extract(System.TimeSpan timespan) => timespan.Hours;
}

[NodeName("Days", false)]
public class TimeSpanDays: TimeSpanExtractor<int>
{
    /// <summary>
    /// Days has no larger unit above it, so it is the whole-day count and can be large.
    /// </summary>
    protected override int Extract(System.TimeSpan timespan) => timespan.Days;
}

/// <summary>
/// This shares its display name with the component node; the double output type tells them apart.
/// </summary>
[NodeName("Milliseconds", false)]
public class TimeSpanTotalMilliseconds : TimeSpanExtractor<double>
{
    protected override double Extract(System.TimeSpan timespan) => timespan.TotalMilliseconds;
}

[NodeName("Seconds", false)]
public class TimeSpanTotalSeconds : TimeSpanExtractor<double>
{
    protected override double Extract(System.TimeSpan timespan) => timespan.TotalSeconds;
}

[NodeName("Minutes", false)]
public class TimeSpanTotalMinutes : TimeSpanExtractor<double>
{
    /// <summary>
    /// For 1 day 2 hours 30 minutes, Minutes is 30 while TotalMinutes is 1590, and TotalHours is
    /// 26.5.
    /// </summary>
    protected override double Extract(System.TimeSpan timespan) => timespan.TotalMinutes;
}

[NodeName("Hours", false)]
public class TimeSpanTotalHours : TimeSpanExtractor<double>
{
    protected override double Extract(System.TimeSpan timespan) => timespan.TotalHours;
}

[NodeName("Days", false)]
public class TimeSpanTotalDays : TimeSpanExtractor<double>
{
    protected override double Extract(System.TimeSpan timespan) => timespan.TotalDays;
}
