using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

/// <summary>
/// Two-input node that returns A ^ B for uint3 values. It reads A before B and declares no default
/// properties for either input.
/// </summary>
[NodeCategory("Operators/Boolean")]
[NodeName("XOR", true)]
[NodeOverload("Core.Operators.XOR")]
public class XOR_Uint3 : ValueFunctionNode<ExecutionContext, uint3>
{
	public ValueArgument<uint3> A;

	public ValueArgument<uint3> B;

	protected override uint3 Compute(ExecutionContext context)
	{
		return A.Evaluate(context) ^ B.Evaluate(context);
	}
}
