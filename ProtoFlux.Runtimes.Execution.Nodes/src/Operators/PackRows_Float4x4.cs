/*
 * Builds a float4x4 from four float4 vectors given as rows, passing them to the float4x4
 * constructor.
 */
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using Elements.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeCategory("Operators/Matrix")]
[NodeName("Pack Rows", false)]
[NodeOverload("Core.Operators.PackRows")]
public class PackRows_Float4x4 : ValueFunctionNode<ExecutionContext, float4x4>
{
	public ValueArgument<float4> Row0;
	public ValueArgument<float4> Row1;
	public ValueArgument<float4> Row2;
	public ValueArgument<float4> Row3;

	protected override float4x4 Compute(ExecutionContext context)
	{
		// Inputs are evaluated Row0 to Row3 and passed in that order; the column counterpart goes
		// through FromColumns instead.
		var row0 = Row0.Evaluate(context);
		var row1 = Row1.Evaluate(context);
		var row2 = Row2.Evaluate(context);
		var row3 = Row3.Evaluate(context);

		return new float4x4(in row0, in row1, in row2, in row3);
	}
}
