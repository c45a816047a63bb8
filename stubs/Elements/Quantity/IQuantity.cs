// Stand-in for the outside Elements library: written for this project from its callers, not the library's own code.
using System.Collections.Generic;

namespace Elements.Quantity;

/// <summary>
/// A physical quantity stored as a number in its SI base unit (metres, seconds, kilograms, ...).
/// <typeparamref name="T"/> is the implementing struct itself.
/// </summary>
public interface IQuantity<T> where T : unmanaged, IQuantity<T>
{
    /// <summary>The value in the quantity's base unit.</summary>
    double BaseValue { get; }

    /// <summary>A quantity of this kind holding <paramref name="baseValue"/> base units.</summary>
    T New(double baseValue);

    /// <summary>The units this quantity can be written in; the base unit has factor 1.</summary>
    static abstract IReadOnlyList<Unit<T>> Units { get; }

    /// <summary>Formats the value in <paramref name="unit"/>, e.g. "12.5km" or "12.5 kilometers".</summary>
    string FormatAs(Unit<T> unit, string? numberFormat = null, bool longNames = false) =>
        unit.Format(BaseValue, numberFormat, longNames);

    /// <summary>Formats the value in the unit that suits its size best, e.g. 0.25 m as "25cm".</summary>
    string FormatAuto(string? numberFormat = null, bool longNames = false) =>
        Unit<T>.BestFor(BaseValue).Format(BaseValue, numberFormat, longNames);
}
