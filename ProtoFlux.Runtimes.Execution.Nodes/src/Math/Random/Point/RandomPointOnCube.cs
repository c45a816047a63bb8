/*
 * Returns a random 3D point on the unit cube from RandomX.OnUnitCube, drawing anew on each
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
	public class RandomPointOnCube : ValueFunctionNode<ExecutionContext, float3>
	{
		protected override float3 Compute(ExecutionContext context)
		{
			return RandomX.OnUnitCube;
		}
	}
}
