/*
 * Splits a float3x3 into three float3 outputs holding its rows. ComputeOutputs reads Matrix once
 * and writes Row0, Row1 and Row2 into the context for other nodes to read.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeCategory("Operators/Matrix")]
[NodeName("Unpack Rows")]
[NodeOverload("Core.Operators.UnpackRows")]
public class UnpackRows_Float3x3 : VoidNode<ExecutionContext>
{
	public ValueArgument<float3x3> Matrix;

	public readonly ValueOutput<float3> Row0;

	public readonly ValueOutput<float3> Row1;

	public readonly ValueOutput<float3> Row2;

	protected override void ComputeOutputs(ExecutionContext context)
	{
		// Storing the matrix in a local means the input is read once rather than once for each of
		// the three outputs.
		float3x3 arg = ExecutionContextExtensions.ReadValue<float3x3>(0, context);
		ExecutionContextExtensions.Write(Row0, arg.Row0, context);
		ExecutionContextExtensions.Write(Row1, arg.Row1, context);
		ExecutionContextExtensions.Write(Row2, arg.Row2, context);
	}

	/// <summary>
	/// The output fields are readonly, so they can only be created here. Each output is bound to
	/// this node so that its value comes from ComputeOutputs.
	/// </summary>
	public UnpackRows_Float3x3()
	{
		Row0 = new ValueOutput<float3>(this);
		Row1 = new ValueOutput<float3>(this);
		Row2 = new ValueOutput<float3>(this);
	}
}
