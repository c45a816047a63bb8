/*
 * Splits a color32 into its four byte channels. Instead of returning a value, the node writes r,
 * g, b and a to its four outputs, in that order.
 */
using Elements.Core;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeName("Unpack rgba", false)]
[NodeCategory("Operators/Packing")]
[NodeOverload("Core.Operators.Unpack4")]
public class Unpack_Color32 : VoidNode<ExecutionContext>
{
	public ValueArgument<color32> V;

	public readonly ValueOutput<byte> R;

	public readonly ValueOutput<byte> G;

	public readonly ValueOutput<byte> B;

	public readonly ValueOutput<byte> A;

	protected override void ComputeOutputs(ExecutionContext context)
	{
		// The color is evaluated only once, so all four outputs come from the same color value.
		color32 color = V.Evaluate(context);
		R.Write(color.r, context);
		G.Write(color.g, context);
		B.Write(color.b, context);
		A.Write(color.a, context);
	}
}
