/*
 * Splits a bool3 into three bool outputs: ComputeOutputs evaluates V once and writes its x, y and
 * z components to X, Y and Z.
 */
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using Elements.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeCategory("Operators/Packing")]
[NodeName("Unpack xyz", false)]
[NodeOverload("Core.Operators.Unpack3")]
public class Unpack_Bool3 : VoidNode<ExecutionContext>
{
	public ValueArgument<bool3> V;

	public readonly ValueOutput<bool> X;

	public readonly ValueOutput<bool> Y;

	public readonly ValueOutput<bool> Z;

	protected override void ComputeOutputs(ExecutionContext context)
	{
		bool3 value = V.Evaluate(context);
		X.Write(value.x, context);
		Y.Write(value.y, context);
		Z.Write(value.z, context);
	}

	/// <summary>
	/// Each output is created bound to this node; the fields are readonly, so this is the only
	/// place they are set.
	/// </summary>
	public Unpack_Bool3()
	{
		X = new ValueOutput<bool>(this);
		Y = new ValueOutput<bool>(this);
		Z = new ValueOutput<bool>(this);
	}
}
