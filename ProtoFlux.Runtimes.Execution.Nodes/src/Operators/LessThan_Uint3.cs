/*
 * Compares two uint3 inputs with < and returns the resulting bool3, reading A before B.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeCategory("Operators")]
[NodeName("<", true)]
[NodeOverload("Core.Operators.LessThan")]
public class LessThan_Uint3 : ValueFunctionNode<ExecutionContext, bool3>
{
	public ValueArgument<uint3> A;

	public ValueArgument<uint3> B;

	protected override bool3 Compute(ExecutionContext context)
	{
		return A.ReadValue(context) < B.ReadValue(context);
	}
}
