/*
 * Reports whether a read-only collection read from argument slot 0 has no elements.
 */
using System.Collections.Generic;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Collections;

[NodeCategory("Collections")]
[NodeName("IsEmpty", false)]
[NodeOverload("Core.Collections.IsEmpty")]
public class ReadOnlyIsEmpty<TCollection, TValue> : ValueFunctionNode<ExecutionContext, bool>
	where TCollection : IReadOnlyCollection<TValue>
{
	public ObjectArgument<TCollection> Collection;

	/// <inheritdoc/>
	protected override bool Compute(ExecutionContext context)
	{
		TCollection collection = ExecutionContextExtensions.ReadObject<TCollection>(0, context);
		// A null collection is treated as having count 0, so it reports as empty, the same answer
		// as a real empty collection.
		return (collection?.Count ?? 0) == 0;
	}
}
