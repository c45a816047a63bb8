/*
 * Node that adds a ulong4 B to a scalar ulong A through the scalar-first + overload on ulong4,
 * with operand order mirroring Add_Ulong4_Ulong.
 */
using Elements.Core;
using ProtoFlux.Core;
namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeName("+", true, false, "")]
[NodeCategory("Operators")]
[NodeOverload("Core.Operators.Add")]
public class Add_Ulong_Ulong4 : ValueFunctionNode<ExecutionContext, ulong4>
{
	public ValueArgument<ulong> A;

	public ValueArgument<ulong4> B;

	protected override ulong4 Compute(ExecutionContext context)
	{
		return A.Evaluate(context) + B.Evaluate(context);
	}
}
