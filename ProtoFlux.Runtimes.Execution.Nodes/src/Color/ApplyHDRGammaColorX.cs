/*
 * Node that reads a color and a gamma exponent and returns the color after colorX.ApplyHDRGamma
 * with that exponent; Gamma defaults to 2.2 when left unset.
 */
using Elements.Core;
using System.Runtime.CompilerServices;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using ProtoFlux.Runtimes.Execution.Nodes.Math;

namespace ProtoFlux.Runtimes.Execution.Nodes.Color;

[NodeCategory("Colors")]
public class ApplyHDRGammaColorX : ValueFunctionNode<ExecutionContext, colorX>
{
    public ValueArgument<colorX> Color;
    [DefaultValue(2.2f)]
    public ValueArgument<float> Gamma;

    protected override colorX Compute(ExecutionContext context)
    {
        return context.ReadValue(Color).ApplyHDRGamma(context.ReadValue(Gamma));
    }
}
