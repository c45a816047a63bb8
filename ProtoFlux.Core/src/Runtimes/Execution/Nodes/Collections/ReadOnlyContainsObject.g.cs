using System.Collections.Generic;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Collections;

[NodeCategory("Collections")]
[NodeName("Contains", false)]
[NodeOverload("Core.Collections.Contains")]
public class ReadOnlyContainsObject<TCollection, TValue> : ValueFunctionNode<ExecutionContext, bool>
	where TCollection : IReadOnlyCollection<TValue>
{
	public ObjectArgument<TCollection> Collection;
	public ObjectArgument<TValue> Value;

	/// <inheritdoc/>
	protected override bool Compute(ExecutionContext context)
	{
		TCollection collection = ExecutionContextExtensions.ReadObject<TCollection>(0, context);
		if (collection is null)
		{
			return false;
		}
		TValue value = ExecutionContextExtensions.ReadObject<TValue>(1, context);
		return System.Linq.Enumerable.Contains<TValue>(collection, value);
	}
}
