using Elements.Core;
using System.Runtime.CompilerServices;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using ProtoFlux.Runtimes.Execution.Nodes.Math;

namespace ProtoFlux.Runtimes.Execution.Nodes.Color;

/// <summary>
/// Node that splits a color into hue, saturation and value: it passes input C by reference to a
/// single ColorHSV and writes its h, s and v fields to the H, S and V outputs in that order.
/// </summary>
[NodeCategory("Colors")]
public class ColorXToHSV : VoidNode<ExecutionContext>
{
    public ValueArgument<colorX> C;
    public readonly ValueOutput<float> H;
    public readonly ValueOutput<float> S;
    public readonly ValueOutput<float> V;

    protected override void ComputeOutputs(ExecutionContext context)
    {
        colorX value = context.ReadValue(C);
        ColorHSV colorHSV = new ColorHSV(in value);
        H.Write(colorHSV.h, context);
        S.Write(colorHSV.s, context);
        V.Write(colorHSV.v, context);
    }
}
