using System.Collections.Generic;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Collections;

[NodeCategory("Collections")]
[NodeName("Remove", false)]
[NodeOverload("Core.Collections.Remove")]
public class RemoveValue<TCollection, TValue> : ActionNode<ExecutionContext>
	where TCollection : IList<TValue>
	where TValue : unmanaged
{
	public Continuation OnRemoved;
	public Continuation OnFail;
	public ValueInput<TValue> Element;
	public ObjectInput<TCollection> Collection;

	/// <inheritdoc/>
	protected override IOperation Run(ExecutionContext context)
	{
		TCollection collection = Collection.Evaluate(context);
		if (collection is null || collection.IsReadOnly)
		{
			return OnFail.Target;
		}
		TValue element = Element.Evaluate(context);
		if (collection.Remove(element))
		{
			return OnRemoved.Target;
		}
		return OnFail.Target;
	}
}
