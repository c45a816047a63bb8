using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

/// <summary>
/// Rotates a bool3 left by an int count through MathX.RotateLeft. The count is passed on unchanged,
/// so any wrapping or negative handling is left to MathX.
/// </summary>
[NodeCategory("Operators/Boolean")]
[NodeName("ROL", true)]
[NodeOverload("Core.Operators.RotateLeft")]
public class RotateLeft_Bool3 : ValueFunctionNode<ExecutionContext, bool3>
{
	public ValueArgument<bool3> A;

	public ValueArgument<int> Rotate;

	protected override bool3 Compute(ExecutionContext context)
	{
		return MathX.RotateLeft(A.ReadValue(context), Rotate.ReadValue(context));
	}
}
