using System.Collections;
using System.Collections.Generic;
using System.Linq;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using ProtoFlux.Runtimes.Execution.Nodes;

namespace ProtoFlux.Runtimes.Execution.Nodes.Collections;

/// <summary>
/// Removes an item by value from a collection.
/// </summary>
/// <remarks>
/// Fails if the collection is null or read-only, or if the item is not found.
/// </remarks>
/// <typeparam name="TCollection">A type implementing <see cref="IList{T}"/>.</typeparam>
/// <typeparam name="TValue">The element type.</typeparam>
[NodeCategory("Collections")]
[NodeName("Remove")]
[NodeOverload("Core.Collections.Remove")]
public class RemoveObject<TCollection, TValue> : ActionNode<ExecutionContext>
	where TCollection : IList<TValue>
{
	/// <summary>
	/// Executes if the item was removed.
	/// </summary>
	public Continuation OnRemoved;

	/// <summary>
	/// Executes if the collection is invalid or the item was not found.
	/// </summary>
	public Continuation OnFail;

	/// <summary>
	/// The item to remove.
	/// </summary>
	public ObjectInput<TValue> Element;

	/// <summary>
	/// The collection to remove from.
	/// </summary>
	public ObjectInput<TCollection> Collection;

	/// <inheritdoc />
	protected override IOperation Run(ExecutionContext context)
	{
		TCollection collection = Collection.Evaluate(context);

		// Fail on null or read-only collections.
		if (collection == null || collection.IsReadOnly)
		{
			return OnFail.Target;
		}

		// The element is evaluated only after the collection passes the checks, so a failing
		// collection never evaluates the Element input.
		TValue element = Element.Evaluate(context);

		// Remove drops only the first match; duplicates after it stay in the list. A false result
		// (not found) routes to OnFail, not OnRemoved.
		if (collection.Remove(element))
		{
			return OnRemoved.Target;
		}

		return OnFail.Target;
	}
}
