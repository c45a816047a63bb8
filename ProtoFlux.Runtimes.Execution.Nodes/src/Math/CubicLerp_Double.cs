/*
 * Node that interpolates between two tangent points with MathX.CubicLerp at the float Lerp
 * position and returns a double.
 */
using Elements.Core;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math;

[NodeName("Cubic Lerp", false)]
[NodeCategory("Math/Interpolation")]
[NodeOverload("Core.Math.CubicLerp")]
public class CubicLerp_Double : ValueFunctionNode<ExecutionContext, double>
{
	public ValueArgument<TangentPointDouble> From;

	public ValueArgument<TangentPointDouble> To;

	public ValueArgument<float> Lerp;

	protected override double Compute(ExecutionContext context)
	{
		TangentPointDouble val = From.Evaluate(context);
		TangentPointDouble val2 = To.Evaluate(context);
		// Arguments go as value, tangent, value, tangent, unlike BezierCurve's
		// values-then-tangents order, so reordering them would pair the wrong data.
		return MathX.CubicLerp(val.value, val.tangent, val2.value, val2.tangent, Lerp.Evaluate(context));
	}
}
