// Stand-in for the outside Elements library: written for this project from its callers, not the library's own code.
using System.Collections.Generic;

namespace Elements.Quantity;

/// <summary>A length, in metres.</summary>
public readonly struct Distance : IQuantity<Distance>
{
    /// <inheritdoc/>
    public double BaseValue { get; }

    /// <summary>A distance of <paramref name="meters"/> metres.</summary>
    public Distance(double meters) => BaseValue = meters;

    /// <inheritdoc/>
    public Distance New(double baseValue) => new(baseValue);

    /// <inheritdoc/>
    public static IReadOnlyList<Unit<Distance>> Units { get; } = new Unit<Distance>[]
    {
        new(1e-9, "nm", "nanometer"),
        new(1e-6, "µm", "micrometer", null, true, "um"),
        new(1e-3, "mm", "millimeter"),
        new(1e-2, "cm", "centimeter"),
        new(1.0, "m", "meter", null, true, "metre"),
        new(1e3, "km", "kilometer", null, true, "kilometre"),
        new(0.0254, "in", "inch", "inches", false, "\""),
        new(0.3048, "ft", "foot", "feet", false, "'"),
        new(0.9144, "yd", "yard", null, false),
        new(1609.344, "mi", "mile", null, false),
        new(9460730472580800.0, "ly", "light-year", null, false),
    };

    /// <inheritdoc/>
    public override string ToString() => ((IQuantity<Distance>)this).FormatAuto();
}

/// <summary>A duration, in seconds.</summary>
public readonly struct Time : IQuantity<Time>
{
    /// <inheritdoc/>
    public double BaseValue { get; }

    /// <summary>A duration of <paramref name="seconds"/> seconds.</summary>
    public Time(double seconds) => BaseValue = seconds;

    /// <inheritdoc/>
    public Time New(double baseValue) => new(baseValue);

    /// <inheritdoc/>
    public static IReadOnlyList<Unit<Time>> Units { get; } = new Unit<Time>[]
    {
        new(1e-9, "ns", "nanosecond"),
        new(1e-6, "µs", "microsecond", null, true, "us"),
        new(1e-3, "ms", "millisecond"),
        new(1.0, "s", "second", null, true, "sec"),
        new(60.0, "min", "minute"),
        new(3600.0, "h", "hour", null, true, "hr"),
        new(86400.0, "d", "day"),
        new(604800.0, "wk", "week", null, false),
        new(31557600.0, "y", "year", null, false, "yr"),
    };

    /// <inheritdoc/>
    public override string ToString() => ((IQuantity<Time>)this).FormatAuto();
}

/// <summary>A mass, in kilograms.</summary>
public readonly struct Mass : IQuantity<Mass>
{
    /// <inheritdoc/>
    public double BaseValue { get; }

    /// <summary>A mass of <paramref name="kilograms"/> kilograms.</summary>
    public Mass(double kilograms) => BaseValue = kilograms;

    /// <inheritdoc/>
    public Mass New(double baseValue) => new(baseValue);

    /// <inheritdoc/>
    public static IReadOnlyList<Unit<Mass>> Units { get; } = new Unit<Mass>[]
    {
        new(1e-6, "mg", "milligram"),
        new(1e-3, "g", "gram"),
        new(1.0, "kg", "kilogram"),
        new(1e3, "t", "tonne"),
        new(0.028349523125, "oz", "ounce", null, false),
        new(0.45359237, "lb", "pound", null, false, "lbs"),
    };

    /// <inheritdoc/>
    public override string ToString() => ((IQuantity<Mass>)this).FormatAuto();
}

/// <summary>A speed, in metres per second.</summary>
public readonly struct Velocity : IQuantity<Velocity>
{
    /// <inheritdoc/>
    public double BaseValue { get; }

    /// <summary>A speed of <paramref name="metersPerSecond"/> metres per second.</summary>
    public Velocity(double metersPerSecond) => BaseValue = metersPerSecond;

    /// <inheritdoc/>
    public Velocity New(double baseValue) => new(baseValue);

    /// <inheritdoc/>
    public static IReadOnlyList<Unit<Velocity>> Units { get; } = new Unit<Velocity>[]
    {
        new(1.0, "m/s", "meter per second", "meters per second", true, "mps"),
        new(1e3, "km/s", "kilometer per second", "kilometers per second"),
        new(1.0 / 3.6, "km/h", "kilometer per hour", "kilometers per hour", false, "kph", "kmh"),
        new(0.44704, "mph", "mile per hour", "miles per hour", false),
        new(1852.0 / 3600.0, "kn", "knot", null, false, "kt"),
        new(299792458.0, "c", "speed of light", "speed of light", false),
    };

    /// <inheritdoc/>
    public override string ToString() => ((IQuantity<Velocity>)this).FormatAuto();
}

/// <summary>A plane angle, in radians.</summary>
public readonly struct Angle : IQuantity<Angle>
{
    /// <inheritdoc/>
    public double BaseValue { get; }

    /// <summary>An angle of <paramref name="radians"/> radians.</summary>
    public Angle(double radians) => BaseValue = radians;

    /// <inheritdoc/>
    public Angle New(double baseValue) => new(baseValue);

    /// <inheritdoc/>
    public static IReadOnlyList<Unit<Angle>> Units { get; } = new Unit<Angle>[]
    {
        new(1.0, "rad", "radian", null, false),
        new(System.Math.PI / 180.0, "°", "degree", null, true, "deg"),
        new(System.Math.PI / 200.0, "grad", "gradian", null, false, "gon"),
        new(2.0 * System.Math.PI, "turn", "turn", null, false, "rev"),
    };

    /// <inheritdoc/>
    public override string ToString() => ((IQuantity<Angle>)this).FormatAuto();
}
