/*
 * Produces a random grayscale color by taking RandomX.Grayscale and keeping only its baseColor as
 * a plain color. The attributes record its former type name and name RandomGrayscale_ColorX as its
 * replacement under ColorManagement.
 */
using Elements.Core;
using Elements.Data;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using System;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math.Random;

[OldTypeName("ProtoFlux.Runtimes.Execution.Nodes.Math.Random.RandomGrayscale", null)]
[NodeCategory("Math/Random")]
[FeatureUpgradeReplacement("ColorManagement", 0, typeof(RandomGrayscale_ColorX))]
[ContinuouslyChanging]
public class RandomGrayscale_Color : ValueFunctionNode<ExecutionContext, color>
{
	protected override color Compute(ExecutionContext context)
	{
		return RandomX.Grayscale.baseColor;
	}
}
