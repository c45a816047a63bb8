using Elements.Core;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

/// <summary>
/// Computes the transposed (columns become rows, and vice versa) of a float2x2 matrix.
/// </summary>
[NodeCategory("Operators/Matrix")]
[NodeName("M<sup>T</sup><br><size=25%>(transpose)", true)]
[NodeOverload("Core.Operators.Transpose")]
public class Transpose_Float2x2 : ValueFunctionNode<ExecutionContext, float2x2>
{
    /// <summary>
    /// The float2x2 matrix to compute the transpose of.
    /// </summary>
    public ValueArgument<float2x2> A;

    /// <summary>
    /// Computes the transpose of a float2x2 matrix.
    /// </summary>
    /// <param name="context">A context containing execution state information.</param>
    /// <returns>The transpose of a float2x2 matrix.</returns>
    protected override float2x2 Compute(ExecutionContext context)
    {
        // Element [i,j] moves to [j,i]. Example: rows (1,2),(3,4) become rows (1,3),(2,4). The
        // diagonal stays unchanged.
        return A.ReadValue(context).Transposed;
    }
}
