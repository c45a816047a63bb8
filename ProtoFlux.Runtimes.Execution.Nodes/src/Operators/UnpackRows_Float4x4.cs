/*
 * Splits a float4x4 into its four rows, writing each to its own float4 output.
 */
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using Elements.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeCategory("Operators/Matrix")]
[NodeName("Unpack Rows", false)]
[NodeOverload("Core.Operators.UnpackRows")]
public class UnpackRows_Float4x4 : VoidNode<ExecutionContext>
{
	public ValueArgument<float4x4> Matrix;

	public readonly ValueOutput<float4> Row0;
	public readonly ValueOutput<float4> Row1;
	public readonly ValueOutput<float4> Row2;
	public readonly ValueOutput<float4> Row3;

    protected override void ComputeOutputs(ExecutionContext context)
    {
	    // Matrix is evaluated once so all four outputs come from the same value; Row0 through Row3
	    // are then written in order into the context.
	    var matrix = Matrix.Evaluate(context);
	    
	    Row0.Write(matrix.Row0, context);
	    Row1.Write(matrix.Row1, context);
	    Row2.Write(matrix.Row2, context);
	    Row3.Write(matrix.Row3, context);
    }
}
