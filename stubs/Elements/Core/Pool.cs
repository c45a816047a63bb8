// Stand-in for the outside Elements library: written for this project from its callers, not the library's own code.
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Text;

namespace Elements.Core;

/// <summary>
/// Reuses short-lived lists and string builders. Borrowed objects come back empty; returning one
/// clears it and nulls the caller's reference so it cannot be used again by mistake.
/// </summary>
public static class Pool
{
    const int MaxPooled = 64;
    const int MaxBuilderCapacity = 16 * 1024;

    static readonly ConcurrentBag<StringBuilder> builders = new();

    static class Lists<T>
    {
        public static readonly ConcurrentBag<List<T>> Bag = new();
    }

    /// <summary>Borrows an empty list.</summary>
    public static List<T> BorrowList<T>() => Lists<T>.Bag.TryTake(out var list) ? list : new List<T>();

    /// <summary>Borrows an empty string builder.</summary>
    public static StringBuilder BorrowStringBuilder() => builders.TryTake(out var sb) ? sb : new StringBuilder();

    /// <summary>Gives a borrowed list back and sets the reference to null.</summary>
    public static void Return<T>(ref List<T> list)
    {
        if (list == null)
            return;
        list.Clear();
        if (Lists<T>.Bag.Count < MaxPooled)
            Lists<T>.Bag.Add(list);
        list = null!;
    }

    /// <summary>Gives a borrowed string builder back and sets the reference to null.</summary>
    public static void Return(ref StringBuilder builder)
    {
        if (builder == null)
            return;
        builder.Clear();
        if (builder.Capacity <= MaxBuilderCapacity && builders.Count < MaxPooled)
            builders.Add(builder);
        builder = null!;
    }
}
