/*
 * Node that adds a single ulong B to a ulong4 A through the ulong4 + operator for a vector and a
 * scalar, producing a ulong4.
 */
using Elements.Core;
using ProtoFlux.Core;
namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeName("+", true, false, "")]
[NodeCategory("Operators")]
[NodeOverload("Core.Operators.Add")]
public class Add_Ulong4_Ulong : ValueFunctionNode<ExecutionContext, ulong4>
{
	public ValueArgument<ulong4> A;

	public ValueArgument<ulong> B;

	protected override ulong4 Compute(ExecutionContext context)
	{
		return A.Evaluate(context) + B.Evaluate(context);
	}
}
