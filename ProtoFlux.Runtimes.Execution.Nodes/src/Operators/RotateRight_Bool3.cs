using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

/// <summary>
/// Rotates a bool3 right by an int count through MathX.RotateRight. The count is passed on
/// unchanged, so any wrapping or negative handling is left to MathX.
/// </summary>
[NodeCategory("Operators/Boolean")]
[NodeName("ROR", true)]
[NodeOverload("Core.Operators.RotateRight")]
public class RotateRight_Bool3 : ValueFunctionNode<ExecutionContext, bool3>
{
	public ValueArgument<bool3> A;

	public ValueArgument<int> Rotate;

	protected override bool3 Compute(ExecutionContext context)
	{
		return MathX.RotateRight(A.ReadValue(context), Rotate.ReadValue(context));
	}
}
