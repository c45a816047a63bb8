using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

/// <summary>
/// Folds any number of uint3 inputs with the ^ operator. It starts from the first operand and
/// applies each later one in list order.
/// </summary>
[NodeCategory("Operators/Boolean")]
[NodeName("XOR", false)]
[NodeOverload("Core.Operators.MultiXOR")]
public class XOR_Multi_Uint3 : ValueFunctionNode<ExecutionContext, uint3>
{
	public readonly ValueArgumentList<uint3> Operands;

	protected override uint3 Compute(ExecutionContext context)
	{
		// An empty list yields Zero. With operands a, b and c, the result is (a ^ b) ^ c.
		if (Operands.Count == 0)
		{
			return uint3.Zero;
		}
		uint3 result = Operands.ReadValue(0, context);
		for (int i = 1; i < Operands.Count; i++)
		{
			result ^= Operands.ReadValue(i, context);
		}
		return result;
	}
}
