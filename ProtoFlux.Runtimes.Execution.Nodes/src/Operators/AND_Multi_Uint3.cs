/*
 * Folds any number of uint3 inputs with the & operator. It starts from the first operand and
 * combines each later one in list order.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeCategory("Operators/Boolean")]
[NodeName("AND", false)]
[NodeOverload("Core.Operators.MultiAND")]
public class AND_Multi_Uint3 : ValueFunctionNode<ExecutionContext, uint3>
{
	public readonly ValueArgumentList<uint3> Operands;

	public static uint3 OperandsDefault => uint3.MaxValue;

	protected override uint3 Compute(ExecutionContext context)
	{
		// An empty list yields Zero rather than the MaxValue default. A single operand is returned
		// as read.
		if (Operands.Count == 0)
		{
			return uint3.Zero;
		}
		uint3 result = Operands.ReadValue(0, context);
		for (int i = 1; i < Operands.Count; i++)
		{
			result &= Operands.ReadValue(i, context);
		}
		return result;
	}
}
