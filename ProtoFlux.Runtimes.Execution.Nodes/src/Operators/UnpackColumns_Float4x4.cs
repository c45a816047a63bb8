/*
 * Splits a float4x4 into its four columns, writing each to its own float4 output.
 */
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using Elements.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeCategory("Operators/Matrix")]
[NodeName("Unpack Columns", false)]
[NodeOverload("Core.Operators.UnpackColumns")]
public class UnpackColumns_Float4x4 : VoidNode<ExecutionContext>
{
	public ValueArgument<float4x4> Matrix;

	public readonly ValueOutput<float4> Column0;
	public readonly ValueOutput<float4> Column1;
	public readonly ValueOutput<float4> Column2;
	public readonly ValueOutput<float4> Column3;

    protected override void ComputeOutputs(ExecutionContext context)
    {
	    // Matrix is evaluated once so all four outputs come from the same value; Column0 through
	    // Column3 are then written in order into the context.
	    var matrix = Matrix.Evaluate(context);
	    
	    Column0.Write(matrix.Column0, context);
	    Column1.Write(matrix.Column1, context);
	    Column2.Write(matrix.Column2, context);
	    Column3.Write(matrix.Column3, context);
    }
}
