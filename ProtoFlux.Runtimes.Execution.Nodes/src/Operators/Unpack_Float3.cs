/*
 * Splits a float3 input into three float outputs. As a VoidNode it returns nothing, and
 * ComputeOutputs reads V once, then writes x, y and z to separate outputs.
 */
using ProtoFlux.Core;
using Elements.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeName("Unpack xyz", false)]
[NodeCategory("Operators/Packing")]
[NodeOverload("Core.Operators.Unpack3")]
public class Unpack_Float3 : VoidNode<ExecutionContext>
{
	public ValueArgument<float3> V;

	public readonly ValueOutput<float> X;

	public readonly ValueOutput<float> Y;

	public readonly ValueOutput<float> Z;

	protected override void ComputeOutputs(ExecutionContext context)
	{
		float3 val = context.ReadValue(V);
		X.Write(val.x, context);
		Y.Write(val.y, context);
		Z.Write(val.z, context);
	}

	/// <summary>
	/// The readonly outputs are created here and bound to this node, so they exist before
	/// ComputeOutputs writes to them.
	/// </summary>
	public Unpack_Float3()
	{
		X = new ValueOutput<float>(this);
		Y = new ValueOutput<float>(this);
		Z = new ValueOutput<float>(this);
	}
}
