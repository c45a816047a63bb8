/*
 * Exposes a base-10 logarithm node that reads a float4 and returns the float4 result of
 * MathX.Log10.
 */
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using Elements.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math;

[NodeName("Log<sub>e10", false)]
[NodeCategory("Math")]
[NodeOverload("Core.Math.Log10")]
public class Log10_Float4 : ValueFunctionNode<ExecutionContext, float4>
{
	public ValueArgument<float4> N;

	protected override float4 Compute(ExecutionContext context)
	{
		// Argument 0 is N, stored so it can be passed by in reference.
		float4 num = 0.ReadValue<float4>(context);
		return MathX.Log10(in num);
	}
}
