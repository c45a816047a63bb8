/*
 * Value node that compares float2 A <= B with the library operator and returns a bool2. It also
 * carries an OldTypeName attribute naming another type string.
 */
using Elements.Core;
using Elements.Data;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeName("≤", true)]
[NodeCategory("Operators")]
[OldTypeName("ProtoFlux.Runtimes.Execution.Nodes.Operators.SmallerOrEqual_Float2", null)]
[NodeOverloadAttribute("Core.Operators.LessOrEqual")]
public class LessOrEqual_Float2 : ValueFunctionNode<ExecutionContext, bool2>
{
	public ValueArgument<float2> A;

	public ValueArgument<float2> B;

	protected override bool2 Compute(ExecutionContext context)
	{
		// Index 0 reads A and index 1 reads B, in declaration order, so the operands keep the A <=
		// B direction.
		return 0.ReadValue<float2>(context) <= 1.ReadValue<float2>(context);
	}
}
