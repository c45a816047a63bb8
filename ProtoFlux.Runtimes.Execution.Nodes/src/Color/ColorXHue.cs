using Elements.Core;
using Renderite.Shared;
using System.Runtime.CompilerServices;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using ProtoFlux.Runtimes.Execution.Nodes.Math;

namespace ProtoFlux.Runtimes.Execution.Nodes.Color;

/// <summary>
/// Node that builds a color from a hue alone through ColorHSV and converts it to TargetProfile,
/// which defaults to Linear.
/// </summary>
[NodeCategory("Colors")]
public class ColorXHue : ValueFunctionNode<ExecutionContext, colorX>
{
    public ValueArgument<float> Hue;
    [DefaultValue(ColorProfile.Linear)]
    public ValueArgument<ColorProfile> TargetProfile;

    protected override colorX Compute(ExecutionContext context)
    {
        // Float remainder keeps the input's sign: 1.25 becomes 0.25, 1.0 becomes 0, and -0.25
        // stays -0.25.
        return new ColorHSV(context.ReadValue(Hue) % 1f).ToRGB(context.ReadValue(TargetProfile));
    }
}
