/*
 * Reports whether a generic collection read from argument slot 0 has no elements.
 */
using System.Collections.Generic;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Collections;

[NodeCategory("Collections")]
[NodeName("IsEmpty", false)]
[NodeOverload("Core.Collections.IsEmpty")]
public class IsEmpty<TCollection, TValue> : ValueFunctionNode<ExecutionContext, bool>
	where TCollection : ICollection<TValue>
{
	public ObjectArgument<TCollection> Collection;

	/// <inheritdoc/>
	protected override bool Compute(ExecutionContext context)
	{
		TCollection collection = ExecutionContextExtensions.ReadObject<TCollection>(0, context);
		// A null collection has its count taken as 0, so it reports as empty: null gives true, a
		// list of 3 gives false.
		return (collection?.Count ?? 0) == 0;
	}
}
