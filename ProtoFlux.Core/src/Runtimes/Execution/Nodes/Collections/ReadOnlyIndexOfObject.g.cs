using System.Collections.Generic;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Collections;

[NodeCategory("Collections")]
[NodeName("IndexOf", false)]
[NodeOverload("Core.Collections.IndexOf")]
public class ReadOnlyIndexOfObject<TCollection, TValue> : ValueFunctionNode<ExecutionContext, int>
	where TCollection : IReadOnlyList<TValue>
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
