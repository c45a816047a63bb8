/*
 * Node that turns a float temperature into a color by handing it unchanged to
 * MathX.BlackBodyColorX and returning that result as is.
 */
using Elements.Core;
using System.Runtime.CompilerServices;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using ProtoFlux.Runtimes.Execution.Nodes.Math;

namespace ProtoFlux.Runtimes.Execution.Nodes.Color;

[NodeCategory("Colors")]
public class BlackBodyColorX : ValueFunctionNode<ExecutionContext, colorX>
{
    public ValueArgument<float> Temperature;

    protected override colorX Compute(ExecutionContext context)
    {
        return MathX.BlackBodyColorX(context.ReadValue(Temperature));
    }
}
