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
public class RemoveAllObject<TCollection, TValue> : ActionNode<ExecutionContext>
	where TCollection : IList<TValue>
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
	public ObjectInput<TValue> Element;

	/// <summary>
	/// The collection to remove from.
	/// </summary>
	public ObjectInput<TCollection> Collection;

	/// <inheritdoc />
	protected override IOperation Run(ExecutionContext context)
	{
		// A null or read-only collection fails before Element is evaluated, and RemovedCount is
		// left unwritten.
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

	public RemoveAllObject()
	{
		RemovedCount = new ValueOutput<int>(this);
	}
}
