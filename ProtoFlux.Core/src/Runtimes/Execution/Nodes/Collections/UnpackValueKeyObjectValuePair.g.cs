using System.Collections.Generic;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Collections;

[NodeCategory("Collections")]
[NodeName("Unpack", false)]
[NodeOverload("Core.Collections.UnpackKeyValuePair")]
public class UnpackValueKeyObjectValuePair<TKey, TValue> : VoidNode<ExecutionContext>
	where TKey : unmanaged
{
	public ObjectArgument<KeyValuePair<TKey, TValue>> Pair;
	public readonly ValueOutput<TKey> Key;
	public readonly ObjectOutput<TValue> Value;

	/// <inheritdoc/>
	protected override void ComputeOutputs(ExecutionContext context)
	{
		KeyValuePair<TKey, TValue> pair = ExecutionContextExtensions.ReadObject<KeyValuePair<TKey, TValue>>(0, context);
		Key.Write(pair.Key, context);
		Value.Write(pair.Value, context);
	}

	public UnpackValueKeyObjectValuePair()
	{
		Key = new ValueOutput<TKey>(this);
		Value = new ObjectOutput<TValue>(this);
	}
}
