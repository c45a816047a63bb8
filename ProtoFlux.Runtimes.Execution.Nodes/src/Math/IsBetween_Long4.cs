/*
 * Tests whether a long4 lies between a long4 Min and Max by converting all three values to float4
 * and calling MathX.IsBetween.
 */
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using Elements.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math;

[NodeName("Is Between", false)]
[NodeCategory("Math")]
[NodeOverload("Core.Math.IsBetween")]
public class IsBetween_Long4 : ValueFunctionNode<ExecutionContext, bool>
{
	public ValueArgument<long4> Value;

	public ValueArgument<long4> Min;

	public ValueArgument<long4> Max;

	protected override bool Compute(ExecutionContext context)
	{
		long4 value = 0.ReadValue<long4>(context);
		// Each long4 is implicitly converted to float4 before the comparison, so values past 2^24
		// round; 16777217 and 16777216 both become 16777216.
		float4 num = value;
		long4 value2 = 1.ReadValue<long4>(context);
		float4 in2 = value2;
		long4 value3 = 2.ReadValue<long4>(context);
		float4 in3 = value3;
		return MathX.IsBetween(num, in in2, in in3);
	}
}
