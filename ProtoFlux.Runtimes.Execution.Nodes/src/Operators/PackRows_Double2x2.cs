using Elements.Core;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

/// <summary>
/// Constructs a double2x2 from two row double2 vectors.
/// </summary>
[NodeCategory("Operators/Matrix")]
[NodeName("Pack Rows")]
[NodeOverload("Core.Operators.PackRows")]
public class PackRows_Double2x2 : ValueFunctionNode<ExecutionContext, double2x2>
{
    /// <summary>
    /// The first row vector of the double2x2 to construct.
    /// </summary>
    public ValueArgument<double2> Row0;

    /// <summary>
    /// The second row vector of the double2x2 to construct.
    /// </summary>
    public ValueArgument<double2> Row1;

    /// <summary>
    /// Constructs a double2x2 from two row vectors.
    /// </summary>
    /// <param name="context">A context containing execution state information.</param>
    /// <returns>A double2x2 constructed from the two provided row vectors.</returns>
    protected override double2x2 Compute(ExecutionContext context)
    {
        // The constructor takes rows, so Row0 becomes the top row. Example: rows (1,2) and (3,4)
        // give element [0,1] equal to 2.
        return new double2x2(Row0.ReadValue(context), Row1.ReadValue(context));
    }
}
