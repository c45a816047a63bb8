/*
 * Node that samples one Bezier segment between two tangent points at Lerp. It writes both the
 * curve value and its tangent to separate outputs in one ComputeOutputs call.
 */
using Elements.Core;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math;

[NodeName("Bezier Curve", false)]
[NodeCategory("Math/Interpolation")]
[NodeOverload("Core.Math.BezierCurve")]
public class BezierCurve_Double : VoidNode<ExecutionContext>
{
	public ValueArgument<TangentPointDouble> From;

	public ValueArgument<TangentPointDouble> To;

	public ValueArgument<float> Lerp;

	public readonly ValueOutput<double> Interpolated;

	public readonly ValueOutput<double> Tangent;

	public BezierCurve_Double()
	{
		Interpolated = new ValueOutput<double>((Node)this);
		Tangent = new ValueOutput<double>((Node)this);
	}

	protected override void ComputeOutputs(ExecutionContext context)
	{
		TangentPointDouble val = From.Evaluate(context);
		TangentPointDouble val2 = To.Evaluate(context);
		// MathX.BezierCurve takes both values first and both tangents after, unlike CubicLerp's
		// value, tangent, value, tangent order. Lerp is evaluated again for the tangent line.
		Interpolated.Write(MathX.BezierCurve(val.value, val2.value, val.tangent, val2.tangent, Lerp.Evaluate(context)), context);
		Tangent.Write(MathX.BezierTangent(val.value, val2.value, val.tangent, val2.tangent, Lerp.Evaluate(context)), context);
	}
}
