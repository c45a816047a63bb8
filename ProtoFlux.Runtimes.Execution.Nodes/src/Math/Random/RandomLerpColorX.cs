/*
 * Returns a random colorX between Min and Max by passing both to RandomX.Lerp. The inputs are
 * copied into locals because that call takes them by ref.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using System;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math.Random;

[NodeCategory("Math/Random")]
[ContinuouslyChanging]
public class RandomLerpColorX : ValueFunctionNode<ExecutionContext, colorX>
{
	public ValueArgument<colorX> Min;

	public ValueArgument<colorX> Max;

	protected override colorX Compute(ExecutionContext context)
	{
		colorX valueA = Min.ReadValue(context);
		colorX valueB = Max.ReadValue(context);
		return RandomX.Lerp(ref valueA, ref valueB);
	}
}
