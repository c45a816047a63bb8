/*
 * Returns a random 2D point on the unit circle from RandomX.OnUnitCircle, drawing anew on each
 * evaluation.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using System;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math.Random.Point
{
	[NodeCategory("Math/Random/Point")]
	[ContinuouslyChanging]
	public class RandomPointOnCircle : ValueFunctionNode<ExecutionContext, float2>
	{
		protected override float2 Compute(ExecutionContext context)
		{
			return RandomX.OnUnitCircle;
		}
	}
}
