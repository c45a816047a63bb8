/*
 * Compares two uint3 inputs with <= and returns a bool3. The OldTypeName attribute ties the name
 * SmallerOrEqual_Uint3 to this class.
 */
using Elements.Core;
using Elements.Data;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeCategory("Operators")]
[NodeName("≤", true)]
[NodeOverload("Core.Operators.LessOrEqual")]
[OldTypeName("ProtoFlux.Runtimes.Execution.Nodes.Operators.SmallerOrEqual_Uint3", null)]
public class LessOrEqual_Uint3 : ValueFunctionNode<ExecutionContext, bool3>
{
	public ValueArgument<uint3> A;

	public ValueArgument<uint3> B;

	protected override bool3 Compute(ExecutionContext context)
	{
		return A.ReadValue(context) <= B.ReadValue(context);
	}
}
