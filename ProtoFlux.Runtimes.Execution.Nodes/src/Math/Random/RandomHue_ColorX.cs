/*
 * Returns RandomX.Hue directly as a colorX, giving a new random hue color on each evaluation.
 */
using Elements.Core;
using Elements.Data;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using System;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math.Random;

[NodeCategory("Math/Random")]
[ContinuouslyChanging]
public class RandomHue_ColorX : ValueFunctionNode<ExecutionContext, colorX>
{
	protected override colorX Compute(ExecutionContext context)
	{
		return RandomX.Hue;
	}
}
