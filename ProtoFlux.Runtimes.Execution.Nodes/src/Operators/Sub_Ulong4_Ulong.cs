/*
 * Node subtracting the scalar ulong B from the ulong4 A through the ulong4 - overload for a vector
 * and a scalar, returning a ulong4.
 */
using Elements.Core;
using ProtoFlux.Core;
namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeCategory("Operators")]
[NodeName("-", true, false, "")]
[NodeOverload("Core.Operators.Sub")]
public class Sub_Ulong4_Ulong : ValueFunctionNode<ExecutionContext, ulong4>
{
	public ValueArgument<ulong4> A;

	public ValueArgument<ulong> B;

	protected override ulong4 Compute(ExecutionContext context)
	{
		return A.Evaluate(context) - B.Evaluate(context);
	}
}
