using System.Collections.Generic;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Collections;

[NodeCategory("Collections")]
[NodeName("Unpack", false)]
[NodeOverload("Core.Collections.UnpackKeyValuePair")]
public class UnpackObjectKeyObjectValuePair<TKey, TValue> : VoidNode<ExecutionContext>
{
	public ObjectArgument<KeyValuePair<TKey, TValue>> Pair;
	public readonly ObjectOutput<TKey> Key;
	public readonly ObjectOutput<TValue> Value;

	/// <inheritdoc/>
	protected override void ComputeOutputs(ExecutionContext context)
	{
		KeyValuePair<TKey, TValue> pair = ExecutionContextExtensions.ReadObject<KeyValuePair<TKey, TValue>>(0, context);
		Key.Write(pair.Key, context);
		Value.Write(pair.Value, context);
	}

	public UnpackObjectKeyObjectValuePair()
	{
		Key = new ObjectOutput<TKey>(this);
		Value = new ObjectOutput<TValue>(this);
	}
}
