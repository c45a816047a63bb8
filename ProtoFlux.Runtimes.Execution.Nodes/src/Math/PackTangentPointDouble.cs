/*
 * Node that packs two double inputs into a TangentPointDouble, putting Value in the value field
 * and Tangent in the tangent field. That struct is the input type of the Bezier and cubic lerp
 * nodes.
 */
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math;

[NodeName("Pack Tangent Point", false)]
[NodeCategory("Math/Trigonometry")]
[NodeOverload("Core.Math.PackTangentPoint")]
public class PackTangentPointDouble : ValueFunctionNode<ExecutionContext, TangentPointDouble>
{
	public ValueArgument<double> Value;

	public ValueArgument<double> Tangent;

	protected override TangentPointDouble Compute(ExecutionContext context)
	{
		return new TangentPointDouble(Value.Evaluate(context), Tangent.Evaluate(context));
	}
}
