/*
 * Returns MathX.Sign of a float4 after first passing the input through MathX.FilterNaN with a
 * default float4 as the second argument.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math;

[NodeName("Sign", false)]
[NodeCategory("Math")]
[NodeOverload("Core.Math.Sign")]
public class Sign_Float4 : ValueFunctionNode<ExecutionContext, float4>
{
	public ValueArgument<float4> N;

	protected override float4 Compute(ExecutionContext context)
	{
		float4 val = 0.ReadValue<float4>(context);
		float4 val2 = default(float4);
		// Sign receives this filtered value rather than the raw input read from N.
		val2 = MathX.FilterNaN(val, val2);
		return MathX.Sign(in val2);
	}
}
