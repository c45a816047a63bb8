using Elements.Core;
using System.Runtime.CompilerServices;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using ProtoFlux.Runtimes.Execution.Nodes.Math;

namespace ProtoFlux.Runtimes.Execution.Nodes.Color;

/// <summary>
/// Node that splits a color into hue, saturation and lightness: it builds one ColorHSL from input C
/// and writes its h, s and l fields to the H, S and L outputs in that order.
/// </summary>
[NodeCategory("Colors")]
public class ColorXToHSL : VoidNode<ExecutionContext>
{
    public ValueArgument<colorX> C;
    public readonly ValueOutput<float> H;
    public readonly ValueOutput<float> S;
    public readonly ValueOutput<float> L;

    protected override void ComputeOutputs(ExecutionContext context)
    {
        ColorHSL colorHSL = new ColorHSL(context.ReadValue(C));
        H.Write(colorHSL.h, context);
        S.Write(colorHSL.s, context);
        L.Write(colorHSL.l, context);
    }
}
