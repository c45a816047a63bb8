/*
 * Returns a random rotation quaternion from RandomX.Rotation, drawing a new one on each
 * evaluation.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using System;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math.Random;

[NodeCategory("Math/Random")]
[ContinuouslyChanging]
public class RandomRotation : ValueFunctionNode<ExecutionContext, floatQ>
{
	protected override floatQ Compute(ExecutionContext context)
	{
		return RandomX.Rotation;
	}
}
