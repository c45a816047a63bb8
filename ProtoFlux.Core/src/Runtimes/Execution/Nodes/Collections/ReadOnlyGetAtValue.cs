/*
 * Returns the unmanaged element of a read-only list at an index, reading the list from argument
 * slot 0 and the index from slot 1.
 */
using System.Collections.Generic;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Collections;

[NodeCategory("Collections")]
[NodeName("[i]", false)]
[NodeOverload("Core.Collections.GetAt")]
public class ReadOnlyGetAtValue<TCollection, TValue> : ValueFunctionNode<ExecutionContext, TValue>
	where TCollection : IReadOnlyList<TValue>
	where TValue : unmanaged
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
		// A null list or an index outside 0..Count-1 yields default(TValue), an all-zero value, so
		// a zero result alone does not show a failed lookup.
		if (index < 0 || index >= collection.Count)
		{
			return default;
		}
		return collection[index];
	}
}
