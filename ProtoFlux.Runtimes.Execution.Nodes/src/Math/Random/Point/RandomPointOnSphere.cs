/*
 * Returns a random 3D point on the unit sphere from RandomX.OnUnitSphere, drawing anew on each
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
	public class RandomPointOnSphere : ValueFunctionNode<ExecutionContext, float3>
	{
		protected override float3 Compute(ExecutionContext context)
		{
			return RandomX.OnUnitSphere;
		}
	}
}
