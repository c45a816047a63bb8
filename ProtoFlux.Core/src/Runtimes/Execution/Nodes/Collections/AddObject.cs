/*
 * Appends an evaluated element to a writable list when the node runs, then continues along
 * OnAdded. A null or read-only list continues along OnFail instead, and Element is never evaluated
 * in that case.
 */
using System.Collections.Generic;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Collections;

[NodeCategory("Collections")]
[NodeName("Add", false)]
[NodeOverload("Core.Collections.Add")]
public class AddObject<TCollection, TValue> : ActionNode<ExecutionContext>
	where TCollection : IList<TValue>
{
	public Continuation OnAdded;
	public Continuation OnFail;
	public ObjectInput<TValue> Element;
	public ObjectInput<TCollection> Collection;

	/// <inheritdoc/>
	protected override IOperation Run(ExecutionContext context)
	{
		TCollection collection = Collection.Evaluate(context);
		// Checked before Add, since read-only lists throw on Add.
		if (collection is null || collection.IsReadOnly)
		{
			return OnFail.Target;
		}
		TValue element = Element.Evaluate(context);
		collection.Add(element);
		return OnAdded.Target;
	}
}
