/*
 * Node subtracting the ulong4 B from the scalar ulong A through the scalar-first - overload on
 * ulong4, the mirror of Sub_Ulong4_Ulong.
 */
using Elements.Core;
using ProtoFlux.Core;
namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeCategory("Operators")]
[NodeName("-", true, false, "")]
[NodeOverload("Core.Operators.Sub")]
public class Sub_Ulong_Ulong4 : ValueFunctionNode<ExecutionContext, ulong4>
{
	public ValueArgument<ulong> A;

	public ValueArgument<ulong4> B;

	protected override ulong4 Compute(ExecutionContext context)
	{
		return A.Evaluate(context) - B.Evaluate(context);
	}
}
