using Elements.Core;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

/// <summary>
/// Computes the inverse of a float2x2 matrix.
/// </summary>
[NodeCategory("Operators/Matrix")]
[NodeName("M<sup>-1</sup><br><size=25%>(inverse)", true)]
[NodeOverload("Core.Operators.Inverse")]
public class Inverse_Float2x2 : ValueFunctionNode<ExecutionContext, float2x2>
{
    /// <summary>
    /// The float2x2 matrix to compute the inverse of.
    /// </summary>
    public ValueArgument<float2x2> A;

    /// <summary>
    /// Computes the inverse of a float2x2 matrix.
    /// </summary>
    /// <param name="context">A context containing execution state information.</param>
    /// <returns>The inverse of a float2x2 matrix.</returns>
    protected override float2x2 Compute(ExecutionContext context)
    {
        // Only a matrix with a nonzero determinant has a true inverse. Example: rows (1,2),(3,4)
        // invert to rows (-2,1),(1.5,-0.5).
        return A.ReadValue(context).Inverse;
    }
}
