/*
 * Pack and Unpack nodes that convert between four separate scalars and the sbyte4, short4 and int4
 * vector types. Each Pack node is a value function that reads X, Y, Z and W and passes them to the
 * vector constructor in that order. Each Unpack node is a void node with a single input V and four
 * ValueOutputs created in its constructor and bound to that node. Its ComputeOutputs reads V once
 * and writes each component to the output of the same name.
 */
using System.Runtime.CompilerServices;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using Elements.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeCategory("Operators/Packing")]
[NodeName("Pack xyzw", false)]
[NodeOverload("Core.Operators.Pack4")]
public class Pack_Sbyte4 : ValueFunctionNode<ExecutionContext, sbyte4>
{
	public ValueArgument<sbyte> X;

	public ValueArgument<sbyte> Y;

	public ValueArgument<sbyte> Z;

	public ValueArgument<sbyte> W;

	protected override sbyte4 Compute(ExecutionContext context)
	{
		// The inputs are passed to the constructor in x, y, z, w order, so each scalar input maps
		// to the component of the same name.
		return new sbyte4(X.ReadValue(context), Y.ReadValue(context), Z.ReadValue(context), W.ReadValue(context));
	}
}
/// <summary>
/// Unpack yields four values rather than one return value, so it derives from VoidNode and
/// publishes the components through its outputs.
/// </summary>
[NodeCategory("Operators/Packing")]
[NodeName("Unpack xyzw", false)]
[NodeOverload("Core.Operators.Unpack4")]
public class Unpack_Sbyte4 : VoidNode<ExecutionContext>
{
	public ValueArgument<sbyte4> V;

	/// <summary>
	/// The outputs are readonly and assigned only in the constructor, so each one stays bound to
	/// this node for the node's lifetime.
	/// </summary>
	public readonly ValueOutput<sbyte> X;

	public readonly ValueOutput<sbyte> Y;

	public readonly ValueOutput<sbyte> Z;

	public readonly ValueOutput<sbyte> W;

	protected override void ComputeOutputs(ExecutionContext context)
	{
		// V is read once into a local so that all four outputs come from the same vector value.
		sbyte4 value = V.ReadValue(context);
		X.Write(value.x, context);
		Y.Write(value.y, context);
		Z.Write(value.z, context);
		W.Write(value.w, context);
	}

	public Unpack_Sbyte4()
	{
		// Passing this binds each output to the node whose ComputeOutputs writes it.
		X = new ValueOutput<sbyte>(this);
		Y = new ValueOutput<sbyte>(this);
		Z = new ValueOutput<sbyte>(this);
		W = new ValueOutput<sbyte>(this);
	}
}
[NodeCategory("Operators/Packing")]
[NodeName("Pack xyzw", false)]
[NodeOverload("Core.Operators.Pack4")]
public class Pack_Short4 : ValueFunctionNode<ExecutionContext, short4>
{
	public ValueArgument<short> X;

	public ValueArgument<short> Y;

	public ValueArgument<short> Z;

	public ValueArgument<short> W;

	protected override short4 Compute(ExecutionContext context)
	{
		return new short4(X.ReadValue(context), Y.ReadValue(context), Z.ReadValue(context), W.ReadValue(context));
	}
}
[NodeCategory("Operators/Packing")]
[NodeName("Unpack xyzw", false)]
[NodeOverload("Core.Operators.Unpack4")]
public class Unpack_Short4 : VoidNode<ExecutionContext>
{
	public ValueArgument<short4> V;

	public readonly ValueOutput<short> X;

	public readonly ValueOutput<short> Y;

	public readonly ValueOutput<short> Z;

	public readonly ValueOutput<short> W;

	protected override void ComputeOutputs(ExecutionContext context)
	{
		// A single read of V feeds all four writes, as in the sbyte4 variant.
		short4 value = V.ReadValue(context);
		X.Write(value.x, context);
		Y.Write(value.y, context);
		Z.Write(value.z, context);
		W.Write(value.w, context);
	}

	public Unpack_Short4()
	{
		X = new ValueOutput<short>(this);
		Y = new ValueOutput<short>(this);
		Z = new ValueOutput<short>(this);
		W = new ValueOutput<short>(this);
	}
}
[NodeCategory("Operators/Packing")]
[NodeName("Pack xyzw", false)]
[NodeOverload("Core.Operators.Pack4")]
public class Pack_Int4 : ValueFunctionNode<ExecutionContext, int4>
{
	public ValueArgument<int> X;

	public ValueArgument<int> Y;

	public ValueArgument<int> Z;

	public ValueArgument<int> W;

	protected override int4 Compute(ExecutionContext context)
	{
		return new int4(X.ReadValue(context), Y.ReadValue(context), Z.ReadValue(context), W.ReadValue(context));
	}
}
[NodeCategory("Operators/Packing")]
[NodeName("Unpack xyzw", false)]
[NodeOverload("Core.Operators.Unpack4")]
public class Unpack_Int4 : VoidNode<ExecutionContext>
{
	public ValueArgument<int4> V;

	public readonly ValueOutput<int> X;

	public readonly ValueOutput<int> Y;

	public readonly ValueOutput<int> Z;

	public readonly ValueOutput<int> W;

	protected override void ComputeOutputs(ExecutionContext context)
	{
		// A single read of V feeds all four writes, as in the other Unpack variants.
		int4 value = V.ReadValue(context);
		X.Write(value.x, context);
		Y.Write(value.y, context);
		Z.Write(value.z, context);
		W.Write(value.w, context);
	}

	public Unpack_Int4()
	{
		X = new ValueOutput<int>(this);
		Y = new ValueOutput<int>(this);
		Z = new ValueOutput<int>(this);
		W = new ValueOutput<int>(this);
	}
}
