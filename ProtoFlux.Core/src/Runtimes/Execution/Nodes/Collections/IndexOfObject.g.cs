using System.Collections.Generic;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Collections;

[NodeCategory("Collections")]
[NodeName("IndexOf", false)]
[NodeOverload("Core.Collections.IndexOf")]
public class IndexOfObject<TCollection, TValue> : ValueFunctionNode<ExecutionContext, int>
	where TCollection : IList<TValue>
{
	public ObjectArgument<TCollection> Collection;
	public ObjectArgument<TValue> Value;

	/// <inheritdoc/>
	protected override int Compute(ExecutionContext context)
	{
		TCollection collection = ExecutionContextExtensions.ReadObject<TCollection>(0, context);
		if (collection is null)
		{
			return -1;
		}
		TValue value = ExecutionContextExtensions.ReadObject<TValue>(1, context);
		return collection.IndexOf(value);
	}
}
