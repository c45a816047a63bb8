/*
 * Builds a color32 from four byte arguments. They are passed to the constructor in R, G, B, A
 * order, which is also the order in which they are evaluated.
 */
using Elements.Core;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeName("Pack rgba", false)]
[NodeCategory("Operators/Packing")]
[NodeOverload("Core.Operators.Pack4")]
public class Pack_Color32 : ValueFunctionNode<ExecutionContext, color32>
{
	public ValueArgument<byte> R;

	public ValueArgument<byte> G;

	public ValueArgument<byte> B;

	public ValueArgument<byte> A;

	protected override color32 Compute(ExecutionContext context)
	{
		return new color32(R.Evaluate(context), G.Evaluate(context), B.Evaluate(context), A.Evaluate(context));
	}
}
