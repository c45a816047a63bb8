using System.Collections.Generic;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Collections;

[NodeCategory("Collections")]
[NodeName("IsReadOnly", false)]
[NodeOverload("Core.Collections.IsReadOnly")]
public class IsReadOnly<TCollection, TValue> : ValueFunctionNode<ExecutionContext, bool>
	where TCollection : ICollection<TValue>
{
	public ObjectArgument<TCollection> Collection;

	/// <inheritdoc/>
	protected override bool Compute(ExecutionContext context)
	{
		TCollection collection = ExecutionContextExtensions.ReadObject<TCollection>(0, context);
		if (collection is null)
		{
			return false;
		}
		return collection.IsReadOnly;
	}
}
