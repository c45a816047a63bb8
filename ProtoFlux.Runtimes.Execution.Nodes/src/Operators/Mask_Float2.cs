/*
 * Value node that calls float2.Mask on OnTrue, with the bool2 Mask and OnFalse as its arguments,
 * and returns the resulting float2.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeName("Mask", false)]
[NodeCategory("Operators")]
[NodeOverloadAttribute("Core.Operators.Mask")]
public class Mask_Float2 : ValueFunctionNode<ExecutionContext, float2>
{
	public ValueArgument<float2> OnTrue;

	public ValueArgument<float2> OnFalse;

	public ValueArgument<bool2> Mask;

	protected override float2 Compute(ExecutionContext context)
	{
		// The indices follow declaration order: 0 is OnTrue, 1 is OnFalse, and 2 is Mask. That is
		// why Mask is read with 2 and OnFalse with 1.
		float2 value = 0.ReadValue<float2>(context);
		bool2 value2 = 2.ReadValue<bool2>(context);
		float2 value3 = 1.ReadValue<float2>(context);
		// OnFalse is passed by in-reference to Mask.
		return value.Mask(value2, in value3);
	}
}
