/*
 * Returns a random value of enum type E from RandomX.Enum; E must be an unmanaged enum type.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using System;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math.Random
{
	[NodeCategory("Math/Random")]
	[ContinuouslyChanging]
	public class RandomEnum<E> : ValueFunctionNode<ExecutionContext, E> where E : unmanaged, Enum
	{
		protected override E Compute(ExecutionContext context)
		{
			return RandomX.Enum<E>();
		}
	}
}
