using System.Collections.Generic;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Collections;

[NodeCategory("Collections")]
[NodeName("[i]", false)]
[NodeOverload("Core.Collections.GetAt")]
public class GetAtObject<TCollection, TValue> : ObjectFunctionNode<ExecutionContext, TValue>
	where TCollection : IList<TValue>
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
		if (index < 0 || index >= collection.Count)
		{
			return default;
		}
		return collection[index];
	}
}
