/*
 * Reports whether a collection holds a given element, reading the collection from argument slot 0
 * and the value from slot 1 of the execution context.
 */
using System.Collections.Generic;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Collections;

[NodeCategory("Collections")]
[NodeName("Contains", false)]
[NodeOverload("Core.Collections.Contains")]
public class ContainsObject<TCollection, TValue> : ValueFunctionNode<ExecutionContext, bool>
	where TCollection : ICollection<TValue>
{
	public ObjectArgument<TCollection> Collection;
	public ObjectArgument<TValue> Value;

	/// <inheritdoc/>
	protected override bool Compute(ExecutionContext context)
	{
		TCollection collection = ExecutionContextExtensions.ReadObject<TCollection>(0, context);
		// A null collection counts as holding nothing, so the result is false and slot 1 is never
		// read.
		if (collection is null)
		{
			return false;
		}
		TValue value = ExecutionContextExtensions.ReadObject<TValue>(1, context);
		return collection.Contains(value);
	}
}
