/*
 * Nodes that build a long4 from four long inputs and split a long4 back into four long outputs.
 * Pack_Long4 evaluates X, Y, Z and W in that order and returns the new vector. Unpack_Long4
 * evaluates V once in ComputeOutputs and writes each component to its own output on the same
 * context.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using System.Runtime.CompilerServices;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeOverload("Core.Operators.Pack4")]
[NodeCategory("Operators/Packing")]
[NodeName("Pack xyzw", false)]
public class Pack_Long4 : ValueFunctionNode<ExecutionContext, long4>
{
	public ValueArgument<long> X;

	public ValueArgument<long> Y;

	public ValueArgument<long> Z;

	public ValueArgument<long> W;

	protected override long4 Compute(ExecutionContext context)
	{
		long value = X.Evaluate(context);
		long value2 = Y.Evaluate(context);
		long value3 = Z.Evaluate(context);
		long value4 = W.Evaluate(context);
		return new long4(value, value2, value3, value4);
	}
}
[NodeCategory("Operators/Packing")]
[NodeName("Unpack xyzw", false)]
[NodeOverload("Core.Operators.Unpack4")]
public class Unpack_Long4 : VoidNode<ExecutionContext>
{
	public ValueArgument<long4> V;

	public readonly ValueOutput<long> X;

	public readonly ValueOutput<long> Y;

	public readonly ValueOutput<long> Z;

	public readonly ValueOutput<long> W;

	protected override void ComputeOutputs(ExecutionContext context)
	{
		long4 obj = V.Evaluate(context);
		X.Write(obj.x, context);
		Y.Write(obj.y, context);
		Z.Write(obj.z, context);
		W.Write(obj.w, context);
	}

	/// <summary>
	/// Each output is bound to this node at construction, so the readonly fields are set before
	/// ComputeOutputs can write to them.
	/// </summary>
	public Unpack_Long4()
	{
		X = new ValueOutput<long>(this);
		Y = new ValueOutput<long>(this);
		Z = new ValueOutput<long>(this);
		W = new ValueOutput<long>(this);
	}
}
