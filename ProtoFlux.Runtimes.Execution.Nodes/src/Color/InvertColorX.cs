using Elements.Core;
using System.Runtime.CompilerServices;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using ProtoFlux.Runtimes.Execution.Nodes.Math;

namespace ProtoFlux.Runtimes.Execution.Nodes.Color;

/// <summary>
/// Node that returns the Inverted property of the input color; the inversion itself happens inside
/// colorX, not here.
/// </summary>
[NodeCategory("Colors")]
public class InvertColorX : ValueFunctionNode<ExecutionContext, colorX>
{
    public ValueArgument<colorX> Color;

    protected override colorX Compute(ExecutionContext context)
    {
        return context.ReadValue(Color).Inverted;
    }
}
