// Stand-in for the outside Elements library: written for this project from its callers, not the library's own code.
using System.Collections;
using System.Collections.Generic;

namespace Elements.Core;

/// <summary>
/// A set that enumerates its items in the order they were first added.
/// </summary>
public class OrderedSet<T> : IEnumerable<T> where T : notnull
{
    readonly Dictionary<T, LinkedListNode<T>> nodes = new();
    readonly LinkedList<T> order = new();

    public int Count => nodes.Count;

    /// <summary>
    /// Adds the item at the end; returns false when it is already present.
    /// </summary>
    public bool Add(T item)
    {
        if (nodes.ContainsKey(item))
            return false;
        nodes.Add(item, order.AddLast(item));
        return true;
    }

    public bool Contains(T item) => nodes.ContainsKey(item);

    public bool Remove(T item)
    {
        if (!nodes.Remove(item, out var node))
            return false;
        order.Remove(node);
        return true;
    }

    public IEnumerator<T> GetEnumerator() => order.GetEnumerator();

    IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
}
