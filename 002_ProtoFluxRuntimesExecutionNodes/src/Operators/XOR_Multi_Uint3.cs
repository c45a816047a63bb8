using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeCategory("Operators/Boolean")]
[NodeName("XOR", false)]
[NodeOverload("Core.Operators.MultiXOR")]
public class XOR_Multi_Uint3 : ValueFunctionNode<ExecutionContext, uint3>
{
	/// <summary>
	/// Combines any number of uint3 operands by bitwise XOR, one component at a time.
	/// </summary>
	public readonly ValueArgumentList<uint3> Operands;
}
