/*
 * Stores an unmanaged value under a key in a writable dictionary, continuing along OnSet, or along
 * OnFail when the dictionary is null or read-only or the key is null.
 */
using System.Collections.Generic;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Collections;

[NodeCategory("Collections")]
[NodeName("Set", false)]
[NodeOverload("Core.Collections.SetKey")]
public class SetValueWithObjectKey<TDictionary, TKey, TValue> : ActionNode<ExecutionContext>
	where TDictionary : IDictionary<TKey, TValue>
	where TValue : unmanaged
{
	public ObjectInput<TDictionary> Dictionary;
	public ObjectInput<TKey> Key;
	public ValueInput<TValue> Value;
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
		// The key is evaluated only after the dictionary check passes, and Value only after the
		// key proves non-null, so failing runs skip the later inputs.
		TKey key = Key.Evaluate(context);
		if (key is null)
		{
			return OnFail.Target;
		}
		TValue value = Value.Evaluate(context);
		dictionary[key] = value;
		return OnSet.Target;
	}
}
