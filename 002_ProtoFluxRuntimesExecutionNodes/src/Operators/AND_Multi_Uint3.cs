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

	/// <summary>
	/// Each unconnected operand defaults to all bits set, the identity for AND, so it clears no
	/// bits in the result.
	/// </summary>
	public static uint3 OperandsDefault => uint3.MaxValue;
}
