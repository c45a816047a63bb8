/*
 * Produces a random RGB color by taking RandomX.RGB and keeping only its baseColor as a plain
 * color. The attributes record its former type name and name RandomRGB_ColorX as its replacement
 * under ColorManagement.
 */
using Elements.Core;
using Elements.Data;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using System;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math.Random;

[OldTypeName("ProtoFlux.Runtimes.Execution.Nodes.Math.Random.RandomRGB", null)]
[NodeCategory("Math/Random")]
[FeatureUpgradeReplacement("ColorManagement", 0, typeof(RandomRGB_ColorX))]
[ContinuouslyChanging]
public class RandomRGB_Color : ValueFunctionNode<ExecutionContext, color>
{
	protected override color Compute(ExecutionContext context)
	{
		return RandomX.RGB.baseColor;
	}
}
