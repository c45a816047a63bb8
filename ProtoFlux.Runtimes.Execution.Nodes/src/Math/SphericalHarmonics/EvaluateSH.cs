/*
 * Evaluates a spherical harmonics value of type S in one direction through
 * SphericalHarmonicsHelper and returns a single T.
 */
using ProtoFlux.Core;
using Elements.Core;
using ProtoFlux.Runtimes.Execution.Nodes;
using System;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math.SphericalHarmonics;

[NodeCategory("Math/Spherical Harmonics")]
[NodeOverload("Core.Math.SH.Evaluate")]
public class EvaluateSH<S, T> : ValueFunctionNode<ExecutionContext, T>
    where S : unmanaged, ISphericalHarmonics<T>
    where T : unmanaged, IEquatable<T>
{
    /// <summary>
    /// The node counts as valid only for S types that Coder supports.
    /// </summary>
    public static bool IsValidGenericType => Coder<S>.IsSupported;

    public readonly ValueArgument<S> SH;
    public readonly ValueArgument<float3> Direction;

    protected override T Compute(ExecutionContext context)
    {
        // The direction is normalized first, so an input such as (0, 2, 0) is evaluated as (0, 1,
        // 0).
        return SphericalHarmonicsHelper.Evaluate<T>(SH.Evaluate<S>(context), Direction.Evaluate(context).Normalized);
    }
}
