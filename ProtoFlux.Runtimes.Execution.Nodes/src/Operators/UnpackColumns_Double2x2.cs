using Elements.Core;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

/// <summary>
/// Deconstructs a double2x2 matrix into its double2 column vector components.
/// </summary>
[NodeCategory("Operators/Matrix")]
[NodeName("Unpack Columns")]
[NodeOverload("Core.Operators.UnpackColumns")]
public class UnpackColumns_Double2x2 : VoidNode<ExecutionContext>
{
    /// <summary>
    /// The double2x2 matrix to deconstruct.
    /// </summary>
    public ValueArgument<double2x2> Matrix;

    /// <summary>
    /// The first column vector of the original double2x2 matrix.
    /// </summary>
    public readonly ValueOutput<double2> Column0;

    /// <summary>
    /// The second column vector of the original double2x2 matrix.
    /// </summary>
    public readonly ValueOutput<double2> Column1;

    /// <summary>
    /// Deconstructs a double2x2 matrix into its component column double2 vectors.
    /// </summary>
    /// <param name="context">A context containing execution state information.</param>
    protected override void ComputeOutputs(ExecutionContext context)
    {
        // The matrix is read once so both columns are taken from the same value.
        double2x2 matrix = Matrix.ReadValue(context);
        // Column0 and Column1 together reproduce the input; packing them as columns gives back the
        // same matrix.
        Column0.Write(matrix.Column0, context);
        Column1.Write(matrix.Column1, context);
    }
}
