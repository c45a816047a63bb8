using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using ProtoFlux.Runtimes.Execution.Nodes;

namespace ProtoFlux.Runtimes.Execution.Nodes.Collections;

/// <summary>
/// Removes all matching items by value.
/// </summary>
/// <remarks>
/// Outputs the number of removed items.
/// </remarks>
/// <typeparam name="TCollection">A type implementing <see cref="IList{T}"/>.</typeparam>
/// <typeparam name="TValue">The element type.</typeparam>
[NodeCategory("Collections")]
[NodeName("RemoveAll")]
[NodeOverload("Core.Collections.RemoveAll")]
public class RemoveAllValue<TCollection, TValue> : ActionNode<ExecutionContext>
	where TCollection : IList<TValue>
	where TValue : unmanaged
{
	/// <summary>
	/// Executes after the matching items were removed.
	/// </summary>
	public Continuation OnRemoved;

	/// <summary>
	/// Executes if the collection is null or read-only.
	/// </summary>
	public Continuation OnFail;

	/// <summary>
	/// The number of removed items.
	/// </summary>
	public readonly ValueOutput<int> RemovedCount;

	/// <summary>
	/// The value to remove.
	/// </summary>
	public ValueInput<TValue> Element;

	/// <summary>
	/// The collection to remove from.
	/// </summary>
	public ObjectInput<TCollection> Collection;

	/// <inheritdoc />
	protected override IOperation Run(ExecutionContext context)
	{
		// A null or read-only collection fails before Element is evaluated and before RemovedCount
		// is written, so the output keeps its previous value.
		TCollection collection = Collection.Evaluate(context);

		// Fail on null or read-only collections.
		if (collection == null || collection.IsReadOnly)
		{
			return OnFail.Target;
		}

		TValue element = Element.Evaluate(context);

		// Remove all matching items.
		int removed = collection.RemoveAll(element);
		RemovedCount.Write(removed, context);
		return OnRemoved.Target;
	}

	public RemoveAllValue()
	{
		RemovedCount = new ValueOutput<int>(this);
	}
}

internal static class RemoveAllHelper
{
	/// <summary>
	/// Returns how many items equal to value were removed. The default equality comparer for T
	/// decides what matches.
	/// </summary>
	public static int RemoveAll<T>(this IList<T> collection, T value)
	{
		// Use fast path for List<T>.
		if (collection is List<T> list)
		{
			// List<T>.RemoveAll compacts the list in one pass instead of shifting the tail once
			// per match.
			return list.RemoveAll(item => EqualityComparer<T>.Default.Equals(item, value));
		}

		int removed = 0;

		// Iterate backwards to support removal during iteration.
		for (int i = collection.Count - 1; i >= 0; i--)
		{
			T item = collection[i];

			// Remove matching items using equality comparison.
			if (EqualityComparer<T>.Default.Equals(item, value))
			{
				collection.RemoveAt(i);
				removed++;
			}
		}

		return removed;
	}
}
