/*
 * Node that parses a hex code string into a color, writing the success flag to Parsed and the out
 * color to Color; both outputs are written on every evaluation, whether parsing succeeded or not.
 */
using Elements.Core;
using Renderite.Shared;
using System.Runtime.CompilerServices;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using ProtoFlux.Runtimes.Execution.Nodes.Math;

namespace ProtoFlux.Runtimes.Execution.Nodes.Color;

[NodeCategory("Colors")]
public class ColorXFromHexCode : VoidNode<ExecutionContext>
{
    public ObjectArgument<string> HexCode;
    public readonly ValueOutput<colorX> Color;
    public readonly ValueOutput<bool> Parsed;

    protected override void ComputeOutputs(ExecutionContext context)
    {
        string value = context.ReadObject(HexCode);
        colorX value2;
        bool value3 = colorX.FromHexCode(value, out value2);
        Parsed.Write(value3, context);
        Color.Write(value2, context);
    }
}
