/*
 * Splits a key-value pair whose key and value are both unmanaged into two value outputs.
 */
using System.Collections.Generic;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Collections;

[NodeCategory("Collections")]
[NodeName("Unpack", false)]
[NodeOverload("Core.Collections.UnpackKeyValuePair")]
public class UnpackValueKeyValueValuePair<TKey, TValue> : VoidNode<ExecutionContext>
	where TKey : unmanaged
	where TValue : unmanaged
{
	public ValueArgument<KeyValuePair<TKey, TValue>> Pair;
	public readonly ValueOutput<TKey> Key;
	public readonly ValueOutput<TValue> Value;

	/// <inheritdoc/>
	protected override void ComputeOutputs(ExecutionContext context)
	{
		// Since both parts are unmanaged, the whole pair is read with ReadValue rather than
		// ReadObject, matching the ValueArgument declared for Pair.
		KeyValuePair<TKey, TValue> pair = ExecutionContextExtensions.ReadValue<KeyValuePair<TKey, TValue>>(0, context);
		Key.Write(pair.Key, context);
		Value.Write(pair.Value, context);
	}

	/// <summary>
	/// Both readonly outputs are built here with this node as owner, before any ComputeOutputs call
	/// writes to them.
	/// </summary>
	public UnpackValueKeyValueValuePair()
	{
		Key = new ValueOutput<TKey>(this);
		Value = new ValueOutput<TValue>(this);
	}
}
