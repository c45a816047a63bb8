/*
 * Returns a random color between Min and Max by passing both to RandomX.Lerp. The inputs are
 * copied into locals because that call takes them by ref.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using System;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math.Random;

[NodeCategory("Math/Random")]
[ContinuouslyChanging]
public class RandomLerpColor : ValueFunctionNode<ExecutionContext, color>
{
	public ValueArgument<color> Min;

	public ValueArgument<color> Max;

	protected override color Compute(ExecutionContext context)
	{
		color valueA = Min.ReadValue(context);
		color valueB = Max.ReadValue(context);
		return RandomX.Lerp(ref valueA, ref valueB);
	}
}
