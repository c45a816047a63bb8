using Elements.Core;
using System.Runtime.CompilerServices;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using ProtoFlux.Runtimes.Execution.Nodes.Math;

namespace ProtoFlux.Runtimes.Execution.Nodes.Color;

/// <summary>
/// Node that turns a float wavelength into a color by passing it unchanged to
/// MathX.WavelengthColorX and returning that result as is.
/// </summary>
[NodeCategory("Colors")]
public class WavelengthColorX : ValueFunctionNode<ExecutionContext, colorX>
{
    public ValueArgument<float> Wavelength;

    protected override colorX Compute(ExecutionContext context)
    {
        return MathX.WavelengthColorX(context.ReadValue(Wavelength));
    }
}
