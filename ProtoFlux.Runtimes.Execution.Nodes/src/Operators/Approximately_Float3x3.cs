using Elements.Core;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

/// <summary>
/// Finds whether a float3x3 matrix is approximately equal to another using an epsilon for comparison.
/// </summary>
[NodeCategory("Operators")]
[NodeName("≈", false)]
[NodeOverload("Core.Operators.Approximately")]
public class Approximately_Float3x3 : ValueFunctionNode<ExecutionContext, bool>
{
    /// <summary>
    /// Epsilon default
    /// </summary>
    public static float EpsilonDefault => 1E-06f;

    /// <summary>
    /// The first of two float3x3 matrix to be compared.
    /// </summary>
    public ValueArgument<float3x3> A;

    /// <summary>
    /// The second of two float3x3 matrix to be compared.
    /// </summary>
    public ValueArgument<float3x3> B;

    /// <summary>
    /// The epsilon used to compare the two values.
    /// </summary>
    public ValueArgument<float> Epsilon;

    /// <summary>
    /// Finds whether a float3x3 matrix is approximately equal to another using an epsilon for comparison.
    /// </summary>
    /// <param name="context">A context containing execution state information.</param>
    /// <returns>True if the float3x3 matrix is approximately equal to the other float3x3 matrix, false otherwise.</returns>
    protected override bool Compute(ExecutionContext context)
    {
        // The epsilon is read from the input on each evaluation, and all nine elements decide one
        // bool result. A larger epsilon accepts more pairs as equal.
        return MathX.Approximately(A.ReadValue(context), B.ReadValue(context), Epsilon.ReadValue(context));
    }
}
