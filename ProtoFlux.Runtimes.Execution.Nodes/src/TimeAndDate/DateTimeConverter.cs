/*
 * Converts DateTime values between local time, UTC and Unix timestamps. A generic base reads the
 * input and passes it to each subclass's Convert. The from-Unix nodes read their own inputs and
 * choose local or UTC output with IsLocal. The Unix conversions return a fixed fallback instead of
 * throwing when a value leaves the representable range.
 */
using ProtoFlux.Core;
using System;

namespace ProtoFlux.Runtimes.Execution.Nodes.TimeAndDate;

[NodeCategory("Time")]
public abstract class DateTimeConverter<T> : ValueFunctionNode<ExecutionContext, T> where T : unmanaged
{
    public ValueArgument<System.DateTime> DateTime;

    protected abstract T Convert(System.DateTime datetime);

    protected override T Compute(ExecutionContext context) 
        => Convert(DateTime.ReadValue(context));
}

/// <summary>
/// Implements <see cref="System.DateTime.ToLocalTime"/>
/// </summary>
public class ToLocalTime : DateTimeConverter<System.DateTime>
{
    /// <summary>
    /// A Local value is returned unchanged; an Unspecified one is treated as UTC.
    /// </summary>
    protected override System.DateTime Convert(System.DateTime datetime) => datetime.ToLocalTime();
}

/// <summary>
/// Implements <see cref="System.DateTime.ToUniversalTime"/>
/// </summary>
public class ToUniversalTime : DateTimeConverter<System.DateTime>
{
    /// <summary>
    /// A Utc value is returned unchanged; an Unspecified one is treated as local.
    /// </summary>
    protected override System.DateTime Convert(System.DateTime datetime) => datetime.ToUniversalTime();
}

/// <summary>
/// Implements <see cref="System.DateTimeOffset.FromUnixTimeSeconds(long)"/>
/// </summary>
[NodeCategory("Time")]
public class FromUnixSeconds : ValueFunctionNode<ExecutionContext, System.DateTime>
{
    public ValueArgument<long> UnixSeconds;
    public ValueArgument<bool> IsLocal;

    protected override System.DateTime Compute(ExecutionContext context)
    {
        try
        {
            // Throws ArgumentOutOfRangeException below -62135596800 or above 253402300799, the
            // bounds of years 1 and 9999.
            var result = System.DateTimeOffset.FromUnixTimeSeconds(UnixSeconds.ReadValue(context));
            // IsLocal is read only after the conversion succeeds; true gives a Local-kind result,
            // false a Utc one.
            if (IsLocal.ReadValue(context)) return result.LocalDateTime;
            else return result.UtcDateTime;
        }
        catch (ArgumentOutOfRangeException)
        {
            return default;
        }
    }
}

/// <summary>
/// Implements <see cref="System.DateTimeOffset.FromUnixTimeMilliseconds(long)"/>
/// </summary>
[NodeCategory("Time")]
public class FromUnixMilliseconds : ValueFunctionNode<ExecutionContext, System.DateTime>
{
    public ValueArgument<long> UnixMiliseconds;
    public ValueArgument<bool> IsLocal;

    protected override System.DateTime Compute(ExecutionContext context)
    {
        try
        {
            var result = System.DateTimeOffset.FromUnixTimeMilliseconds(UnixMiliseconds.ReadValue(context));
            if (IsLocal.ReadValue(context)) return result.LocalDateTime;
            else return result.UtcDateTime;
        }
        catch (ArgumentOutOfRangeException)
        {
            return default;
        }
    }
}

public class ToUnixSeconds : DateTimeConverter<long>
{
    protected override long Convert(System.DateTime datetime)
    {
        try
        {
            // A Utc value gets a zero offset, while Local and Unspecified values take the
            // machine's local offset. The constructor throws if the UTC-adjusted time leaves the
            // DateTime range.
            var offset = new System.DateTimeOffset(datetime);
            // Example: 1970-01-01 00:01:00 Utc gives 60.
            return offset.ToUnixTimeSeconds();
        }
        catch (ArgumentOutOfRangeException)
        {
            return -1;
        }
    }
}

public class ToUnixMilliseconds : DateTimeConverter<long>
{
    protected override long Convert(System.DateTime datetime)
    {
        try
        {
            var offset = new System.DateTimeOffset(datetime);
            return offset.ToUnixTimeMilliseconds();
        }
        catch (ArgumentOutOfRangeException)
        {
            return -1;
        }
    }
}
