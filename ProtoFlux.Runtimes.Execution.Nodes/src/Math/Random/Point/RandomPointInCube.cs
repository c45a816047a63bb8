/*
 * Returns a random 3D point inside the unit cube from RandomX.InsideUnitCube, with a fresh draw on
 * each evaluation.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using System;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math.Random.Point
{
	[NodeCategory("Math/Random/Point")]
	[ContinuouslyChanging]
	public class RandomPointInCube : ValueFunctionNode<ExecutionContext, float3>
	{
		protected override float3 Compute(ExecutionContext context)
		{
			return RandomX.InsideUnitCube;
		}
	}
}
