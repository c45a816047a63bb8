using Elements.Core;
using System.Runtime.CompilerServices;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using ProtoFlux.Runtimes.Execution.Nodes.Math;

namespace ProtoFlux.Runtimes.Execution.Nodes.Color;

/// <summary>
/// Node that returns the Luminance property of the input color as a float; the computation itself
/// happens inside colorX.
/// </summary>
[NodeCategory("Colors")]
public class ColorXLuminance : ValueFunctionNode<ExecutionContext, float>
{
    public ValueArgument<colorX> Color;

    protected override float Compute(ExecutionContext context)
    {
        return context.ReadValue(Color).Luminance;
    }
}
