using Elements.Core;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

/// <summary>
/// Finds whether two float2x2 matrix are not approximately equal to each other using an epsilon for comparison.
/// </summary>
[NodeCategory("Operators")]
[NodeName("!≈", false)]
[NodeOverload("Core.Operators.ApproximatelyNot")]
public class ApproximatelyNot_Float2x2 : ValueFunctionNode<ExecutionContext, bool>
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
    /// Finds wether two float2x2 matrix are not approximately equal to each other using an epsilon for comparison.
    /// </summary>
    /// <param name="context">A context containing execution state information.</param>
    /// <returns>True if the left float2x2 matrix is not approximately equal to the right float2x2 matrix, false otherwise.</returns>
    protected override bool Compute(ExecutionContext context)
    {
        // This is the exact negation of the approximately-equal node with the same inputs, so both
        // nodes must use the same epsilon to stay consistent with each other.
        return !MathX.Approximately(A.ReadValue(context), B.ReadValue(context), Epsilon.ReadValue(context));
    }
}
