using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using ProtoFlux.Runtimes.Execution.Nodes;

namespace ProtoFlux.Runtimes.Execution.Nodes.Collections;

/// <summary>
/// Removes an item at a specific index from a generic list.
/// </summary>
/// <remarks>
/// Fails if the collection is null or read-only, or if the index is out of bounds.
/// </remarks>
/// <typeparam name="TCollection">A type implementing <see cref="IList{T}"/>.</typeparam>
/// <typeparam name="TValue">The element type.</typeparam>
[NodeCategory("Collections")]
[NodeName("RemoveAt")]
[NodeOverload("Core.Collections.RemoveAt")]
public class RemoveAt<TCollection, TValue> : ActionNode<ExecutionContext>
	where TCollection : IList<TValue>
{
	/// <summary>
	/// Executes if the item is successfully removed.
	/// </summary>
	public Continuation OnRemoved;

	/// <summary>
	/// Executes if the collection is invalid or the index is out of bounds.
	/// </summary>
	public Continuation OnFail;

	/// <summary>
	/// The zero-based index of the item to remove.
	/// </summary>
	public ValueInput<int> Index;

	/// <summary>
	/// The collection to modify.
	/// </summary>
	public ObjectInput<TCollection> Collection;

	/// <inheritdoc/>
	protected override IOperation Run(ExecutionContext context)
	{
		TCollection collection = Collection.Evaluate(context);

		// Fail on null or read-only collections.
		if (collection == null || collection.IsReadOnly)
		{
			return OnFail.Target;
		}

		// The index is read only after the null and read-only checks pass.
		int index = Index.Evaluate(context);

		// Validate bounds.
		if (index < 0 || index >= collection.Count)
		{
			return OnFail.Target;
		}

		collection.RemoveAt(index);

		return OnRemoved.Target;
	}
}
