/*
 * Does the same addition with the operands swapped: a uint A plus a uint3 B gives a uint3 through
 * the matching + overload.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeName("+", true)]
[NodeCategory("Operators")]
[NodeOverload("Core.Operators.Add")]
public class Add_Uint_Uint3 : ValueFunctionNode<ExecutionContext, uint3>
{
	public ValueArgument<uint> A;

	public ValueArgument<uint3> B;

	protected override uint3 Compute(ExecutionContext context)
	{
		return A.Evaluate(context) + B.Evaluate(context);
	}
}
