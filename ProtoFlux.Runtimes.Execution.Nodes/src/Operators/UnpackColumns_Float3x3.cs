/*
 * Splits a float3x3 into three float3 outputs holding its columns. ComputeOutputs reads Matrix
 * once and writes Column0, Column1 and Column2 into the context, where other nodes read them.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeCategory("Operators/Matrix")]
[NodeName("Unpack Columns")]
[NodeOverload("Core.Operators.UnpackColumns")]
public class UnpackColumns_Float3x3 : VoidNode<ExecutionContext>
{
	public ValueArgument<float3x3> Matrix;

	public readonly ValueOutput<float3> Column0;

	public readonly ValueOutput<float3> Column1;

	public readonly ValueOutput<float3> Column2;

	protected override void ComputeOutputs(ExecutionContext context)
	{
		// Storing the matrix in a local means the input is read once rather than once for each of
		// the three outputs.
		float3x3 arg = ExecutionContextExtensions.ReadValue<float3x3>(0, context);
		ExecutionContextExtensions.Write(Column0, arg.Column0, context);
		ExecutionContextExtensions.Write(Column1, arg.Column1, context);
		ExecutionContextExtensions.Write(Column2, arg.Column2, context);
	}

	/// <summary>
	/// The output fields are readonly, so they can only be created here. Each output is bound to
	/// this node so that its value comes from ComputeOutputs.
	/// </summary>
	public UnpackColumns_Float3x3()
	{
		Column0 = new ValueOutput<float3>(this);
		Column1 = new ValueOutput<float3>(this);
		Column2 = new ValueOutput<float3>(this);
	}
}
