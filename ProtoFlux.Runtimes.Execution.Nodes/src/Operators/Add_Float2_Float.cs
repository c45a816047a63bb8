/*
 * Value node that adds a float B to a float2 A and reads both inputs from the context on every
 * compute.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeName("+", true)]
[NodeCategory("Operators")]
[NodeOverloadAttribute("Core.Operators.Add")]
public class Add_Float2_Float : ValueFunctionNode<ExecutionContext, float2>
{
	public ValueArgument<float2> A;

	public ValueArgument<float> B;

	protected override float2 Compute(ExecutionContext context)
	{
		// Mixed vector-plus-scalar addition, with A evaluated before B.
		return A.Evaluate(context) + B.Evaluate(context);
	}
}
