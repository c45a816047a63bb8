using Elements.Core;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

/// <summary>
/// Deconstructs a float2x2 matrix into its float2 row vector components.
/// </summary>
[NodeCategory("Operators/Matrix")]
[NodeName("Unpack Rows")]
[NodeOverload("Core.Operators.UnpackRows")]
public class UnpackRows_Float2x2 : VoidNode<ExecutionContext>
{
    /// <summary>
    /// The float2x2 matrix to deconstruct.
    /// </summary>
    public ValueArgument<float2x2> Matrix;

    /// <summary>
    /// The first row vector of the original float2x2 matrix.
    /// </summary>
    public readonly ValueOutput<float2> Row0;

    /// <summary>
    /// The second row vector of the original float2x2 matrix.
    /// </summary>
    public readonly ValueOutput<float2> Row1;

    /// <summary>
    /// Deconstructs a float2x2 matrix into its component row float2 vectors.
    /// </summary>
    /// <param name="context">A context containing execution state information.</param>
    protected override void ComputeOutputs(ExecutionContext context)
    {
        // The matrix is read once into a local so both outputs come from the same value.
        float2x2 matrix = Matrix.ReadValue(context);
        // Row0 and Row1 together reproduce the input exactly; packing them again as rows returns
        // the same matrix.
        Row0.Write(matrix.Row0, context);
        Row1.Write(matrix.Row1, context);
    }
}
