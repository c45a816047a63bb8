/*
 * Splits a key-value pair read from argument slot 0 into two outputs: the key as an object output
 * and the unmanaged value as a value output.
 */
using System.Collections.Generic;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Collections;

[NodeCategory("Collections")]
[NodeName("Unpack", false)]
[NodeOverload("Core.Collections.UnpackKeyValuePair")]
public class UnpackObjectKeyValueValuePair<TKey, TValue> : VoidNode<ExecutionContext>
	where TValue : unmanaged
{
	public ObjectArgument<KeyValuePair<TKey, TValue>> Pair;
	public readonly ObjectOutput<TKey> Key;
	public readonly ValueOutput<TValue> Value;

	/// <inheritdoc/>
	protected override void ComputeOutputs(ExecutionContext context)
	{
		KeyValuePair<TKey, TValue> pair = ExecutionContextExtensions.ReadObject<KeyValuePair<TKey, TValue>>(0, context);
		Key.Write(pair.Key, context);
		Value.Write(pair.Value, context);
	}

	/// <summary>
	/// The outputs are created here because the fields are readonly; each is constructed with this
	/// node as its owner.
	/// </summary>
	public UnpackObjectKeyValueValuePair()
	{
		Key = new ObjectOutput<TKey>(this);
		Value = new ValueOutput<TValue>(this);
	}
}
