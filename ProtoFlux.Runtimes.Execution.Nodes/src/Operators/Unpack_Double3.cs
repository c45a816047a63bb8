/*
 * Splits a double3 input into three double outputs. As a VoidNode it returns nothing, and
 * ComputeOutputs reads V once, then writes x, y and z to their own outputs.
 */
using ProtoFlux.Core;
using Elements.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeName("Unpack xyz", false)]
[NodeCategory("Operators/Packing")]
[NodeOverload("Core.Operators.Unpack3")]
public class Unpack_Double3 : VoidNode<ExecutionContext>
{
	public ValueArgument<double3> V;

	public readonly ValueOutput<double> X;

	public readonly ValueOutput<double> Y;

	public readonly ValueOutput<double> Z;

	protected override void ComputeOutputs(ExecutionContext context)
	{
		double3 val = context.ReadValue(V);
		X.Write(val.x, context);
		Y.Write(val.y, context);
		Z.Write(val.z, context);
	}

	/// <summary>
	/// The outputs are readonly and bound to this node, so they must be created here before
	/// ComputeOutputs can write to them.
	/// </summary>
	public Unpack_Double3()
	{
		X = new ValueOutput<double>(this);
		Y = new ValueOutput<double>(this);
		Z = new ValueOutput<double>(this);
	}
}
