using Elements.Core;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

/// <summary>
/// Finds whether a float2x2 matrix is approximately equal to another using an epsilon for comparison.
/// </summary>
[NodeCategory("Operators")]
[NodeName("≈", false)]
[NodeOverload("Core.Operators.Approximately")]
public class Approximately_Float2x2 : ValueFunctionNode<ExecutionContext, bool>
{
    /// <summary>
    /// Epsilon default
    /// </summary>
    public static float EpsilonDefault => 1E-06f;

    /// <summary>
    /// The first of two float2x2 matrix to be compared.
    /// </summary>
    public ValueArgument<float2x2> A;

    /// <summary>
    /// The second of two float2x2 matrix to be compared.
    /// </summary>
    public ValueArgument<float2x2> B;

    /// <summary>
    /// The epsilon used to compare the two values.
    /// </summary>
    public ValueArgument<float> Epsilon;

    /// <summary>
    /// Finds whether a float2x2 matrix is approximately equal to another using an epsilon for comparison.
    /// </summary>
    /// <param name="context">A context containing execution state information.</param>
    /// <returns>True if the float2x2 matrix is approximately equal to the other float2x2 matrix, false otherwise.</returns>
    protected override bool Compute(ExecutionContext context)
    {
        // The epsilon is read from the input each time, so the default is only what a new input
        // starts with. A larger epsilon accepts more matrices as equal; the result is a single
        // bool for the whole matrix.
        return MathX.Approximately(A.ReadValue(context), B.ReadValue(context), Epsilon.ReadValue(context));
    }
}
