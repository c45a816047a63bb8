/*
 * Builds a TimeSpan from a double count of days, hours, minutes, seconds or milliseconds. The base
 * reads Value and calls the subclass Construct with it. It turns the exceptions of the
 * TimeSpan.From methods into fixed extremes, so out-of-range or NaN input yields a value instead
 * of an exception.
 */
using ProtoFlux.Core;
using System;

namespace ProtoFlux.Runtimes.Execution.Nodes.TimeAndDate;

[NodeCategory("Time/Timespan")]
public abstract class TimeSpanConstructor : ValueFunctionNode<ExecutionContext, System.TimeSpan>
{
    public ValueArgument<double> Value;

    protected abstract System.TimeSpan Construct(double value);

    protected override System.TimeSpan Compute(ExecutionContext context)
    {
        try
        {
            return Construct(Value.ReadValue(context));
        }
        catch (ArgumentException)
        {
            // NaN makes the From methods throw ArgumentException, which lands here.
            return System.TimeSpan.MinValue;
        }
        catch (OverflowException)
        {
            // Overflow comes from infinities or values beyond about 10,675,199 days; e.g.
            // FromDays(1e8) gives MaxValue.
            return System.TimeSpan.MaxValue;
        }
    }
}

/// <summary>
/// Implements <see cref="TimeSpan.FromDays(double)"/>
/// </summary>
public class TimeSpanFromDays : TimeSpanConstructor
{
    /// <summary>
    /// Example: 1.5 gives 1 day 12 hours.
    /// </summary>
    protected override System.TimeSpan Construct(double value) => System.TimeSpan.FromDays(value);
}

/// <summary>
/// Implements <see cref="TimeSpan.FromHours(double)"/>
/// </summary>
public class TimeSpanFromHours : TimeSpanConstructor
{
    protected override System.TimeSpan Construct(double value) => System.TimeSpan.FromHours(value);
}

/// <summary>
/// Implements <see cref="TimeSpan.FromMinutes(double)"/>
/// </summary>
public class TimeSpanFromMinutes : TimeSpanConstructor
{
    protected override System.TimeSpan Construct(double value) => System.TimeSpan.FromMinutes(value);
}

/// <summary>
/// Implements <see cref="TimeSpan.FromSeconds(double)"/>
/// </summary>
public class TimeSpanFromSeconds : TimeSpanConstructor
{
    protected override System.TimeSpan Construct(double value) => System.TimeSpan.FromSeconds(value);
}

/// <summary>
/// Implements <see cref="TimeSpan.FromMilliseconds(double)"/>
/// </summary>
public class TimeSpanFromMilliseconds : TimeSpanConstructor
{
    protected override System.TimeSpan Construct(double value) => System.TimeSpan.FromMilliseconds(value);
}
