/*
 * Builds a float4x4 from four float4 vectors treated as columns, via float4x4.FromColumns.
 */
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using Elements.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeCategory("Operators/Matrix")]
[NodeName("Pack Columns", false)]
[NodeOverload("Core.Operators.PackColumns")]
public class PackColumns_Float4x4 : ValueFunctionNode<ExecutionContext, float4x4>
{
	public ValueArgument<float4> Column0;
	public ValueArgument<float4> Column1;
	public ValueArgument<float4> Column2;
	public ValueArgument<float4> Column3;

	protected override float4x4 Compute(ExecutionContext context)
	{
		// All four inputs are evaluated in order Column0 to Column3 and passed in that order, so
		// Column0 becomes the matrix's first column.
		var column0 = Column0.Evaluate(context);
		var column1 = Column1.Evaluate(context);
		var column2 = Column2.Evaluate(context);
		var column3 = Column3.Evaluate(context);

		return float4x4.FromColumns(in column0, in column1, in column2, in column3);
	}
}
