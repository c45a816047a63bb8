/*
 * Returns the element of a read-only list at a given index, reading the list from argument slot 0
 * and the index from slot 1.
 */
using System.Collections.Generic;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Collections;

[NodeCategory("Collections")]
[NodeName("[i]", false)]
[NodeOverload("Core.Collections.GetAt")]
public class ReadOnlyGetAtObject<TCollection, TValue> : ObjectFunctionNode<ExecutionContext, TValue>
	where TCollection : IReadOnlyList<TValue>
{
	public ObjectArgument<TCollection> Collection;
	public ValueArgument<int> Index;

	/// <inheritdoc/>
	protected override TValue Compute(ExecutionContext context)
	{
		TCollection collection = ExecutionContextExtensions.ReadObject<TCollection>(0, context);
		if (collection is null)
		{
			return default;
		}
		int index = ExecutionContextExtensions.ReadValue<int>(1, context);
		// Out-of-range indices yield default instead of throwing: with Count 3, index 3 or -1
		// gives default, and index 2 gives the last element.
		if (index < 0 || index >= collection.Count)
		{
			return default;
		}
		return collection[index];
	}
}
