/*
 * Finds the position of the first occurrence of an unmanaged value in a read-only list, reading
 * the list from argument slot 0 and the value from slot 1.
 */
using System.Collections.Generic;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Collections;

[NodeCategory("Collections")]
[NodeName("IndexOf", false)]
[NodeOverload("Core.Collections.IndexOf")]
public class ReadOnlyIndexOfValue<TCollection, TValue> : ValueFunctionNode<ExecutionContext, int>
	where TCollection : IReadOnlyList<TValue>
	where TValue : unmanaged
{
	public ObjectArgument<TCollection> Collection;
	public ValueArgument<TValue> Value;

	/// <inheritdoc/>
	protected override int Compute(ExecutionContext context)
	{
		TCollection collection = ExecutionContextExtensions.ReadObject<TCollection>(0, context);
		if (collection is null)
		{
			return -1;
		}
		TValue value = ExecutionContextExtensions.ReadValue<TValue>(1, context);
		// Scans front to back with the default equality comparer and stops at the first match, so
		// for [5, 7, 5] and value 5 the result is 0; no match gives -1.
		for (int i = 0; i < collection.Count; i++)
		{
			if (EqualityComparer<TValue>.Default.Equals(collection[i], value))
			{
				return i;
			}
		}
		return -1;
	}
}
