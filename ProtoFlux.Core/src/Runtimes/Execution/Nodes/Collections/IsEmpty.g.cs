using System.Collections;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Collections;

[NodeCategory("Collections")]
[NodeName("IsEmpty", false)]
[NodeOverload("Core.Collections.IsEmpty")]
public class IsEmpty<TCollection> : ValueFunctionNode<ExecutionContext, bool>
	where TCollection : ICollection
{
	public ObjectArgument<TCollection> Collection;

	/// <inheritdoc/>
	protected override bool Compute(ExecutionContext context)
	{
		TCollection collection = ExecutionContextExtensions.ReadObject<TCollection>(0, context);
		return (collection?.Count ?? 0) == 0;
	}
}
