using System.Collections.Generic;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Collections;

[NodeCategory("Collections")]
[NodeName("IndexOf", false)]
[NodeOverload("Core.Collections.IndexOf")]
public class IndexOfValue<TCollection, TValue> : ValueFunctionNode<ExecutionContext, int>
	where TCollection : IList<TValue>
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
		return collection.IndexOf(value);
	}
}
