/*
 * Stores a value under a key in a writable dictionary, continuing along OnSet, or along OnFail
 * when the dictionary is null or read-only or the key is null.
 */
using System.Collections.Generic;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Collections;

[NodeCategory("Collections")]
[NodeName("Set", false)]
[NodeOverload("Core.Collections.SetKey")]
public class SetObjectWithObjectKey<TDictionary, TKey, TValue> : ActionNode<ExecutionContext>
	where TDictionary : IDictionary<TKey, TValue>
{
	public ObjectInput<TDictionary> Dictionary;
	public ObjectInput<TKey> Key;
	public ObjectInput<TValue> Value;
	public Continuation OnSet;
	public Continuation OnFail;

	/// <inheritdoc/>
	protected override IOperation Run(ExecutionContext context)
	{
		TDictionary dictionary = Dictionary.Evaluate(context);
		if (dictionary is null || dictionary.IsReadOnly)
		{
			return OnFail.Target;
		}
		TKey key = Key.Evaluate(context);
		// Rejected here because dictionary indexers such as Dictionary's throw on a null key.
		if (key is null)
		{
			return OnFail.Target;
		}
		TValue value = Value.Evaluate(context);
		dictionary[key] = value;
		return OnSet.Target;
	}
}
