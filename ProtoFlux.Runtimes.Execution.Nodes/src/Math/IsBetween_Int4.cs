/*
 * Tests whether an int4 lies between an int4 Min and Max by converting all three values to float4
 * and calling MathX.IsBetween.
 */
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using Elements.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math;

[NodeName("Is Between", false)]
[NodeCategory("Math")]
[NodeOverload("Core.Math.IsBetween")]
public class IsBetween_Int4 : ValueFunctionNode<ExecutionContext, bool>
{
	public ValueArgument<int4> Value;

	public ValueArgument<int4> Min;

	public ValueArgument<int4> Max;

	protected override bool Compute(ExecutionContext context)
	{
		int4 value = 0.ReadValue<int4>(context);
		// The implicit int-to-float conversion rounds values above 2^24, so 16777217 becomes
		// 16777216 and nearby values can compare as equal.
		float4 num = value;
		int4 value2 = 1.ReadValue<int4>(context);
		float4 in2 = value2;
		int4 value3 = 2.ReadValue<int4>(context);
		float4 in3 = value3;
		return MathX.IsBetween(num, in in2, in in3);
	}
}
