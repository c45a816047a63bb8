/*
 * Adds a single uint B to a uint3 A through the uint3-by-uint + overload and returns a uint3,
 * reading A before B.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeName("+", true)]
[NodeCategory("Operators")]
[NodeOverload("Core.Operators.Add")]
public class Add_Uint3_Uint : ValueFunctionNode<ExecutionContext, uint3>
{
	public ValueArgument<uint3> A;

	public ValueArgument<uint> B;

	protected override uint3 Compute(ExecutionContext context)
	{
		return A.Evaluate(context) + B.Evaluate(context);
	}
}
