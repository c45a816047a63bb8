using Elements.Core;
using Renderite.Shared;
using System.Runtime.CompilerServices;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using ProtoFlux.Runtimes.Execution.Nodes.Math;

namespace ProtoFlux.Runtimes.Execution.Nodes.Color;

/// <summary>
/// Node that builds a color from hue, saturation and lightness through ColorHSL and converts it to
/// TargetProfile, Linear by default; only the hue is wrapped with % 1, so 1.5 becomes 0.5 while S
/// and L pass through as given.
/// </summary>
[NodeCategory("Colors")]
public class HSL_ToColorX : ValueFunctionNode<ExecutionContext, colorX>
{
    public ValueArgument<float> H;
    public ValueArgument<float> S;
    public ValueArgument<float> L;
    [DefaultValue(ColorProfile.Linear)]
    public ValueArgument<ColorProfile> TargetProfile;

    protected override colorX Compute(ExecutionContext context)
    {
        return new ColorHSL(context.ReadValue(H) % 1f, context.ReadValue(S), context.ReadValue(L)).ToRGB(context.ReadValue(TargetProfile));
    }
}
