/*
 * Applies Repeat to a float3 input with the length fixed at 1, so the node takes only the value
 * itself.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math;

[NodeCategory("Math")]
[NodeName("Repeat 01", false)]
[NodeOverloadAttribute("Core.Math.Repeat01")]
public class Repeat01_Float3 : ValueFunctionNode<ExecutionContext, float3>
{
	public ValueArgument<float3> Value;

	protected override float3 Compute(ExecutionContext context)
	{
		float3 value = ExecutionContextExtensions.ReadValue<float3>(0, context);
		return value.Repeat(1f);
	}
}
