using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using ProtoFlux.Runtimes.Execution.Nodes;

namespace ProtoFlux.Runtimes.Execution.Nodes.Collections;

/// <summary>
/// Removes an item at a specific index from a non-generic list.
/// </summary>
/// <remarks>
/// Fails if the collection is invalid or the index is out of bounds.
/// </remarks>
/// <typeparam name="TCollection">
/// Class implementing <see cref="IList"/>.
/// </typeparam>
[NodeCategory("Collections")]
[NodeName("RemoveAt")]
[NodeOverload("Core.Collections.RemoveAt")]
public class RemoveAt<TCollection> : ActionNode<ExecutionContext>
	where TCollection : IList
{
	/// <summary>
	/// Executes if the item was removed.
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
	/// The collection to remove from.
	/// </summary>
	public ObjectInput<TCollection> Collection;

	/// <inheritdoc/>
	protected override IOperation Run(ExecutionContext context)
	{
		TCollection collection = Collection.Evaluate(context);

		// Fail if collection is null or read-only.
		if (collection == null || collection.IsReadOnly)
		{
			return OnFail.Target;
		}

		// The index is read only after the collection is known to be usable.
		int index = Index.Evaluate(context);

		// Fail if index is out of range.
		if (index < 0 || index >= collection.Count)
		{
			return OnFail.Target;
		}

		// Later items shift down by one, so an index held for a later item is off by one after
		// this call.
		collection.RemoveAt(index);

		return OnRemoved.Target;
	}
}
