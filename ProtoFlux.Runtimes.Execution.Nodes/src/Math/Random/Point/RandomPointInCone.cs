/*
 * Returns a random 3D point inside a cone whose height and base radius come from the inputs, using
 * RandomX.InsideCone.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using System;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math.Random.Point
{
	[NodeCategory("Math/Random/Point")]
	[ContinuouslyChanging]
	public class RandomPointInCone : ValueFunctionNode<ExecutionContext, float3>
	{
		/// <summary>
		/// When unconnected, the height is 1 and the base radius is 0.5.
		/// </summary>
		[DefaultValue(1f)]
		public ValueArgument<float> Height;

		[DefaultValue(0.5f)]
		public ValueArgument<float> BaseRadius;

		protected override float3 Compute(ExecutionContext context)
		{
			return RandomX.InsideCone(Height.ReadValue(context), BaseRadius.ReadValue(context));
		}
	}
}
