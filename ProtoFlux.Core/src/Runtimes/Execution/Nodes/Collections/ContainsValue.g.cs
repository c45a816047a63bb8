using System.Collections.Generic;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Collections;

[NodeCategory("Collections")]
[NodeName("Contains", false)]
[NodeOverload("Core.Collections.Contains")]
public class ContainsValue<TCollection, TValue> : ValueFunctionNode<ExecutionContext, bool>
	where TCollection : ICollection<TValue>
	where TValue : unmanaged
{
	public ObjectArgument<TCollection> Collection;
	public ValueArgument<TValue> Value;

	/// <inheritdoc/>
	protected override bool Compute(ExecutionContext context)
	{
		TCollection collection = ExecutionContextExtensions.ReadObject<TCollection>(0, context);
		if (collection is null)
		{
			return false;
		}
		TValue value = ExecutionContextExtensions.ReadValue<TValue>(1, context);
		return collection.Contains(value);
	}
}
