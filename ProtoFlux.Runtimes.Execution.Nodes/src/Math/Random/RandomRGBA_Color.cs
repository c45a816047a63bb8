/*
 * Produces a random RGBA color by taking RandomX.RGBA and keeping only its baseColor as a plain
 * color. The attributes record its former type name and name RandomRGBA_ColorX as its replacement
 * under ColorManagement.
 */
using Elements.Core;
using Elements.Data;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using System;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math.Random;

[NodeCategory("Math/Random")]
[FeatureUpgradeReplacement("ColorManagement", 0, typeof(RandomRGBA_ColorX))]
[OldTypeName("ProtoFlux.Runtimes.Execution.Nodes.Math.Random.RandomRGBA", null)]
[ContinuouslyChanging]
public class RandomRGBA_Color : ValueFunctionNode<ExecutionContext, color>
{
	protected override color Compute(ExecutionContext context)
	{
		return RandomX.RGBA.baseColor;
	}
}
