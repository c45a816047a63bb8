using Elements.Core;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

/// <summary>
/// Deconstructs a double2x2 matrix into its double2 row vector components.
/// </summary>
[NodeCategory("Operators/Matrix")]
[NodeName("Unpack Rows")]
[NodeOverload("Core.Operators.UnpackRows")]
public class UnpackRows_Double2x2 : VoidNode<ExecutionContext>
{
    /// <summary>
    /// The double2x2 matrix to deconstruct.
    /// </summary>
    public ValueArgument<double2x2> Matrix;

    /// <summary>
    /// The first row vector of the original double2x2 matrix.
    /// </summary>
    public readonly ValueOutput<double2> Row0;

    /// <summary>
    /// The second row vector of the original double2x2 matrix.
    /// </summary>
    public readonly ValueOutput<double2> Row1;

    /// <summary>
    /// Deconstructs a double2x2 matrix into its component row double2 vectors.
    /// </summary>
    /// <param name="context">A context containing execution state information.</param>
    protected override void ComputeOutputs(ExecutionContext context)
    {
        // The matrix is read once so both outputs come from the same value.
        double2x2 matrix = Matrix.ReadValue(context);
        // Row0 and Row1 together reproduce the input; packing them as rows gives back the same
        // matrix.
        Row0.Write(matrix.Row0, context);
        Row1.Write(matrix.Row1, context);
    }
}
