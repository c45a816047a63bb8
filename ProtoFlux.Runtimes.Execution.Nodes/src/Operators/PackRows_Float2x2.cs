using Elements.Core;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

/// <summary>
/// Constructs a float2x2 from two row float2 vectors.
/// </summary>
[NodeCategory("Operators/Matrix")]
[NodeName("Pack Rows")]
[NodeOverload("Core.Operators.PackRows")]
public class PackRows_Float2x2 : ValueFunctionNode<ExecutionContext, float2x2>
{
    /// <summary>
    /// The first row vector of the float2x2 to construct.
    /// </summary>
    public ValueArgument<float2> Row0;

    /// <summary>
    /// The second row vector of the float2x2 to construct.
    /// </summary>
    public ValueArgument<float2> Row1;

    /// <summary>
    /// Constructs a float2x2 from two row vectors.
    /// </summary>
    /// <param name="context">A context containing execution state information.</param>
    /// <returns>A float2x2 constructed from the two provided row vectors.</returns>
    protected override float2x2 Compute(ExecutionContext context)
    {
        // The constructor takes rows, so Row0 becomes the top row. Example: rows (1,2) and (3,4)
        // give a matrix whose element [0,1] is 2.
        return new float2x2(Row0.ReadValue(context), Row1.ReadValue(context));
    }
}
