/*
 * Stores a value under an unmanaged key in a writable dictionary, continuing along OnSet, or along
 * OnFail when the dictionary is null or read-only.
 */
using System.Collections.Generic;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Collections;

[NodeCategory("Collections")]
[NodeName("Set", false)]
[NodeOverload("Core.Collections.SetKey")]
public class SetObjectWithValueKey<TDictionary, TKey, TValue> : ActionNode<ExecutionContext>
	where TDictionary : IDictionary<TKey, TValue>
	where TKey : unmanaged
{
	public ObjectInput<TDictionary> Dictionary;
	public ValueInput<TKey> Key;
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
		// An unmanaged key can never be null, so no key check is needed; the indexer adds the key
		// or replaces its existing value.
		TKey key = Key.Evaluate(context);
		TValue value = Value.Evaluate(context);
		dictionary[key] = value;
		return OnSet.Target;
	}
}
