// Stand-in for the outside Elements library: written for this project from its callers, not the library's own code.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

namespace Elements.Core;

/// <summary>Extension methods on enum values.</summary>
public static class EnumHelper
{
    static readonly ConcurrentDictionary<Type, Array> sortedValues = new();

    /// <summary>
    /// Moves <paramref name="delta"/> steps through the enum's declared values in ascending order.
    /// With <paramref name="wrap"/> the walk continues from the other end; without it, it stops at
    /// the first or last value. A value that is not declared counts as sitting between its
    /// declared neighbours.
    /// </summary>
    public static E ShiftEnum<E>(this E value, int delta, bool wrap = true) where E : unmanaged, Enum
    {
        var values = (E[])sortedValues.GetOrAdd(typeof(E), _ =>
            Enum.GetValues<E>().Distinct().OrderBy(v => v, Comparer<E>.Default).ToArray());
        if (delta == 0 || values.Length == 0)
            return value;
        int index = Array.BinarySearch(values, value, Comparer<E>.Default);
        if (index < 0)
        {
            // ~index is the first declared value above this one: a step up lands on it.
            index = ~index;
            if (delta > 0)
                delta--;
        }
        long target = (long)index + delta;
        if (wrap)
        {
            target %= values.Length;
            if (target < 0)
                target += values.Length;
        }
        else
        {
            target = Math.Clamp(target, 0, values.Length - 1);
        }
        return values[target];
    }
}
