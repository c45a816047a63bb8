/*
 * Returns one operand chosen at random from a list, with a value-type and an object-type variant.
 * The index comes from RandomX.Range between 0 and the operand count, and only that one operand is
 * evaluated.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Utility;

[NodeCategory("Utility")]
[NodeName("Pick Random", false)]
[ContinuouslyChanging]
public class PickRandomValue<T> : ValueFunctionNode<ExecutionContext, T> where T : unmanaged
{
	public readonly ValueInputList<T> Operands = new ValueInputList<T>();

	protected override T Compute(ExecutionContext context)
	{
		// An empty list returns default(T) before RandomX.Range is ever called with a count of
		// zero.
		if (Operands.Count == 0)
		{
			return default(T);
		}
		int index = RandomX.Range(0, Operands.Count);
		return Operands.Evaluate(index, context, default(T));
	}
}
[NodeCategory("Utility")]
[NodeName("Pick Random", false)]
[ContinuouslyChanging]
public class PickRandomObject<T> : ObjectFunctionNode<ExecutionContext, T>
{
	public readonly ObjectInputList<T> Operands = new ObjectInputList<T>();

	protected override T Compute(ExecutionContext context)
	{
		if (Operands.Count == 0)
		{
			return default(T);
		}
		int index = RandomX.Range(0, Operands.Count);
		return Operands.Evaluate(index, context, default(T));
	}
}
