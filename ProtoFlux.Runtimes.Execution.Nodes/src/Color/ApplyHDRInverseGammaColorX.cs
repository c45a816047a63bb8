/*
 * Node that passes the reciprocal of Gamma to ApplyHDRGamma, so the default 2.2 gives about
 * 0.4545; a Gamma of zero passes positive infinity.
 */
using Elements.Core;
using System.Runtime.CompilerServices;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using ProtoFlux.Runtimes.Execution.Nodes.Math;

namespace ProtoFlux.Runtimes.Execution.Nodes.Color;

[NodeCategory("Colors")]
public class ApplyHDRInverseGammaColorX : ValueFunctionNode<ExecutionContext, colorX>
{
    public ValueArgument<colorX> Color;
    [DefaultValue(2.2f)]
    public ValueArgument<float> Gamma;

    protected override colorX Compute(ExecutionContext context)
    {
        return context.ReadValue(Color).ApplyHDRGamma(1f / context.ReadValue(Gamma));
    }
}
