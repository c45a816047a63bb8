/*
 * Returns a random 2D point inside the unit square from RandomX.InsideUnitSquare, with a new draw
 * on every evaluation.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using System;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math.Random.Point
{
	[NodeCategory("Math/Random/Point")]
	[ContinuouslyChanging]
	public class RandomPointInSquare : ValueFunctionNode<ExecutionContext, float2>
	{
		protected override float2 Compute(ExecutionContext context)
		{
			return RandomX.InsideUnitSquare;
		}
	}
}
