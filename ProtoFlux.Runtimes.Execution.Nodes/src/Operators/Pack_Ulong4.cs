/*
 * Packs four ulong inputs into a ulong4 in x, y, z, w order and, in the other direction, splits a
 * ulong4 into four ulong outputs.
 */
using Elements.Core;
using ProtoFlux.Core;
namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeOverload("Core.Operators.Pack4")]
[NodeCategory("Operators/Packing")]
[NodeName("Pack xyzw", false, false, "")]
public class Pack_Ulong4 : ValueFunctionNode<ExecutionContext, ulong4>
{
	public ValueArgument<ulong> X;

	public ValueArgument<ulong> Y;

	public ValueArgument<ulong> Z;

	public ValueArgument<ulong> W;

	protected override ulong4 Compute(ExecutionContext context)
	{
		return new ulong4(X.ReadValue(context), Y.ReadValue(context), Z.ReadValue(context), W.ReadValue(context));
	}
}
[NodeCategory("Operators/Packing")]
[NodeName("Unpack xyzw", false, false, "")]
[NodeOverload("Core.Operators.Unpack4")]
public class Unpack_Ulong4 : VoidNode<ExecutionContext>
{
	public ValueArgument<ulong4> V;

	public readonly ValueOutput<ulong> X;

	public readonly ValueOutput<ulong> Y;

	public readonly ValueOutput<ulong> Z;

	public readonly ValueOutput<ulong> W;

	/// <summary>
	/// V is read once and each component is written to its own output, so all four outputs reflect
	/// the same read of V.
	/// </summary>
	protected override void ComputeOutputs(ExecutionContext context)
	{
		ulong4 value = V.ReadValue(context);
		X.Write(value.x, context);
		Y.Write(value.y, context);
		Z.Write(value.z, context);
		W.Write(value.w, context);
	}

	/// <summary>
	/// The outputs are readonly, so they must be created here, and each ValueOutput is constructed
	/// with this node as its owner.
	/// </summary>
	public Unpack_Ulong4()
	{
		X = new ValueOutput<ulong>(this);
		Y = new ValueOutput<ulong>(this);
		Z = new ValueOutput<ulong>(this);
		W = new ValueOutput<ulong>(this);
	}
}
