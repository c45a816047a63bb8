using System.Collections.Generic;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Collections;

[NodeCategory("Collections")]
[NodeName("InsertAt", false)]
[NodeOverload("Core.Collections.InsertAt")]
public class InsertAtValue<TCollection, TValue> : ActionNode<ExecutionContext>
	where TCollection : IList<TValue>
	where TValue : unmanaged
{
	public Continuation OnInserted;
	public Continuation OnFail;
	public ValueInput<TValue> Element;
	public ValueInput<int> Index;
	public ObjectInput<TCollection> Collection;

	/// <inheritdoc/>
	protected override IOperation Run(ExecutionContext context)
	{
		TCollection collection = Collection.Evaluate(context);
		if (collection is null || collection.IsReadOnly)
		{
			return OnFail.Target;
		}
		int index = Index.Evaluate(context);
		if (index < 0 || index > collection.Count)
		{
			return OnFail.Target;
		}
		TValue element = Element.Evaluate(context);
		collection.Insert(index, element);
		return OnInserted.Target;
	}
}
