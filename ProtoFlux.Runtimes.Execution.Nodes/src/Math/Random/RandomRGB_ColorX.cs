/*
 * Returns RandomX.RGB directly as a colorX, giving a new random RGB color on each evaluation.
 */
using Elements.Core;
using Elements.Data;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using System;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math.Random;

[NodeCategory("Math/Random")]
[ContinuouslyChanging]
public class RandomRGB_ColorX : ValueFunctionNode<ExecutionContext, colorX>
{
	protected override colorX Compute(ExecutionContext context)
	{
		return RandomX.RGB;
	}
}
