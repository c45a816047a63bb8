/*
 * Returns RandomX.RGBA directly as a colorX, giving a new random RGBA color on each evaluation.
 */
using Elements.Core;
using Elements.Data;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using System;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math.Random;

[NodeCategory("Math/Random")]
[ContinuouslyChanging]
public class RandomRGBA_ColorX : ValueFunctionNode<ExecutionContext, colorX>
{
	protected override colorX Compute(ExecutionContext context)
	{
		return RandomX.RGBA;
	}
}
