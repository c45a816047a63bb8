// Stand-in for the outside Elements library: written for this project from its callers, not the library's own code.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Elements.Quantity;

/// <summary>
/// A unit of the quantity <typeparamref name="T"/>: its symbol, long names and how many base units
/// one of it holds.
/// </summary>
public sealed class Unit<T> where T : unmanaged, IQuantity<T>
{
    /// <summary>How many base units one of this unit is.</summary>
    public double Factor { get; }

    /// <summary>The symbol, e.g. "km".</summary>
    public string Name { get; }

    /// <summary>The singular long name, e.g. "kilometer".</summary>
    public string LongName { get; }

    /// <summary>The plural long name, e.g. "kilometers".</summary>
    public string LongNamePlural { get; }

    /// <summary>Whether automatic formatting may pick this unit.</summary>
    public bool UseForAuto { get; }

    /// <summary>Other spellings accepted when parsing.</summary>
    public IReadOnlyList<string> Aliases { get; }

    /// <summary>Defines a unit worth <paramref name="factor"/> base units.</summary>
    public Unit(double factor, string name, string longName, string? longNamePlural = null, bool useForAuto = true, params string[] aliases)
    {
        Factor = factor;
        Name = name;
        LongName = longName;
        LongNamePlural = longNamePlural ?? longName + "s";
        UseForAuto = useForAuto;
        Aliases = aliases;
    }

    /// <summary>All units of the quantity.</summary>
    public static IReadOnlyList<Unit<T>> All => T.Units;

    /// <summary>The base unit (factor 1).</summary>
    public static Unit<T> Base => All.First(u => u.Factor == 1.0);

    /// <summary>A quantity of <paramref name="amount"/> of this unit.</summary>
    public T From(double amount) => default(T).New(amount * Factor);

    /// <summary>How many of this unit the quantity holds.</summary>
    public double Convert(T quantity) => quantity.BaseValue / Factor;

    /// <summary>Formats a base-unit value in this unit.</summary>
    public string Format(double baseValue, string? numberFormat = null, bool longNames = false)
    {
        double amount = baseValue / Factor;
        string number = amount.ToString(string.IsNullOrEmpty(numberFormat) ? "0.###" : numberFormat, CultureInfo.InvariantCulture);
        if (!longNames)
            return number + Name;
        return number + " " + (Math.Abs(amount) == 1.0 ? LongName : LongNamePlural);
    }

    /// <summary>
    /// The automatic unit for a value: the largest one that the value's size reaches, or the
    /// smallest when it reaches none. Zero is shown in the base unit when that is an automatic one.
    /// </summary>
    public static Unit<T> BestFor(double baseValue)
    {
        double size = Math.Abs(baseValue);
        var candidates = All.Where(u => u.UseForAuto).OrderBy(u => u.Factor).ToList();
        if (candidates.Count == 0)
            return Base;
        if (size == 0 || double.IsNaN(size))
            return candidates.Contains(Base) ? Base : candidates[0];
        return candidates.LastOrDefault(u => size >= u.Factor * 0.9999999) ?? candidates[0];
    }

    /// <summary>Finds a unit by symbol, alias or long name; symbols match case first.</summary>
    public static Unit<T>? Find(string? name)
    {
        if (string.IsNullOrWhiteSpace(name))
            return null;
        name = name.Trim();
        return All.FirstOrDefault(u => u.Name == name || u.Aliases.Contains(name))
            ?? All.FirstOrDefault(u => string.Equals(u.Name, name, StringComparison.OrdinalIgnoreCase)
                || u.Aliases.Any(a => string.Equals(a, name, StringComparison.OrdinalIgnoreCase))
                || string.Equals(u.LongName, name, StringComparison.OrdinalIgnoreCase)
                || string.Equals(u.LongNamePlural, name, StringComparison.OrdinalIgnoreCase));
    }

    /// <summary>
    /// Parses text such as "12.5 km", "90m", "-3e2 ms" or "1h 30min" (parts are added). A number
    /// without a unit is read in <paramref name="defaultUnit"/>, or in the base unit when that is
    /// null. Numbers use the invariant culture.
    /// </summary>
    public static bool TryParse(string text, out T value, Unit<T>? defaultUnit = null)
    {
        value = default;
        if (string.IsNullOrWhiteSpace(text))
            return false;
        double total = 0;
        int i = 0;
        bool any = false;
        while (true)
        {
            while (i < text.Length && (char.IsWhiteSpace(text[i]) || text[i] == ','))
                i++;
            if (i >= text.Length)
                break;
            int start = i;
            if (text[i] == '+' || text[i] == '-')
                i++;
            while (i < text.Length && (char.IsDigit(text[i]) || text[i] == '.'))
                i++;
            if (i < text.Length && (text[i] == 'e' || text[i] == 'E') && i + 1 < text.Length &&
                (char.IsDigit(text[i + 1]) || ((text[i + 1] == '+' || text[i + 1] == '-') && i + 2 < text.Length && char.IsDigit(text[i + 2]))))
            {
                i += 2;
                while (i < text.Length && char.IsDigit(text[i]))
                    i++;
            }
            if (!double.TryParse(text.AsSpan(start, i - start), NumberStyles.Float, CultureInfo.InvariantCulture, out double amount))
                return false;
            while (i < text.Length && char.IsWhiteSpace(text[i]))
                i++;
            int unitStart = i;
            while (i < text.Length && !char.IsWhiteSpace(text[i]) && !char.IsDigit(text[i]) && text[i] != '+' && text[i] != '-' && text[i] != ',')
                i++;
            Unit<T>? unit;
            if (i > unitStart)
            {
                unit = Find(text.Substring(unitStart, i - unitStart));
                if (unit == null)
                    return false;
            }
            else
            {
                unit = defaultUnit ?? Base;
            }
            total += amount * unit.Factor;
            any = true;
        }
        if (!any)
            return false;
        value = default(T).New(total);
        return true;
    }

    /// <inheritdoc/>
    public override string ToString() => Name;
}
