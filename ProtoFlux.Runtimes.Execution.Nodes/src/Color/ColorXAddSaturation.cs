/*
 * Node that reads a color and a float amount and returns the result of calling AddSaturation on
 * the color with that amount, unchanged.
 */
using Elements.Core;
using System.Runtime.CompilerServices;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using ProtoFlux.Runtimes.Execution.Nodes.Math;

namespace ProtoFlux.Runtimes.Execution.Nodes.Color;

[NodeCategory("Colors/Channels")]
public class ColorXAddSaturation : ValueFunctionNode<ExecutionContext, colorX>
{
    public ValueArgument<colorX> Color;
    public ValueArgument<float> Value;

    protected override colorX Compute(ExecutionContext context)
    {
        return context.ReadValue(Color).AddSaturation(context.ReadValue(Value));
    }
}
