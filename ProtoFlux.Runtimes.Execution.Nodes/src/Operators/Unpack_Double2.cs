/*
 * Node with no single return value that splits the double2 input V into two double outputs, X and
 * Y, filled during ComputeOutputs.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeName("Unpack xy", false)]
[NodeCategory("Operators/Packing")]
[NodeOverloadAttribute("Core.Operators.Unpack2")]
public class Unpack_Double2 : VoidNode<ExecutionContext>
{
	public ValueArgument<double2> V;

	public readonly ValueOutput<double> X;

	public readonly ValueOutput<double> Y;

	protected override void ComputeOutputs(ExecutionContext context)
	{
		// V is read once at index 0, so both outputs come from the same value. For example, (3, 5)
		// writes X=3 and Y=5.
		double2 value = 0.ReadValue<double2>(context);
		X.Write(value.x, context);
		Y.Write(value.y, context);
	}

	/// <summary>
	/// The readonly outputs can only be assigned here, and each is bound to this node.
	/// </summary>
	public Unpack_Double2()
	{
		X = new ValueOutput<double>(this);
		Y = new ValueOutput<double>(this);
	}
}
