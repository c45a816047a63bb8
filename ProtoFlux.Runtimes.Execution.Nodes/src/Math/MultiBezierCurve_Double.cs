/*
 * Samples an ordered list of tangent points as a chain of Bezier segments at Lerp. The integer
 * part of Lerp picks the segment and the fraction is the position inside it. Both value and
 * tangent are written on each call, and positions past either end hold at the first or last point.
 */
using Elements.Core;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math;

[NodeName("Bezier Curve", false)]
[NodeCategory("Math/Interpolation")]
[NodeOverload("Core.Math.MultiBezierCurve")]
public class MultiBezierCurve_Double : VoidNode<ExecutionContext>
{
	public readonly ValueInputList<TangentPointDouble> Operands;

	public ValueArgument<float> Lerp;

	public readonly ValueOutput<double> Interpolated;

	public readonly ValueOutput<double> Tangent;

	public MultiBezierCurve_Double()
	{
		Operands = new ValueInputList<TangentPointDouble>();
		Interpolated = new ValueOutput<double>((Node)this);
		Tangent = new ValueOutput<double>((Node)this);
	}

	protected override void ComputeOutputs(ExecutionContext context)
	{
		// An empty list writes 0 to both outputs and returns before Lerp is evaluated.
		if (Operands.Count == 0)
		{
			Interpolated.Write(0.0, context);
			Tangent.Write(0.0, context);
			return;
		}
		float lerp = Lerp.Evaluate(context);
		// NaN fails every comparison below, so it is caught here and written to both outputs
		// instead of reaching the segment branch.
		if (float.IsNaN(lerp))
		{
			Interpolated.Write(double.NaN, context);
			Tangent.Write(double.NaN, context);
			return;
		}
		if (lerp <= 0f)
		{
			TangentPointDouble val = Operands.Evaluate(0, context);
			TangentPointDouble val2 = Operands.Evaluate(1, context);
			Interpolated.Write(val.value, context);
			Tangent.Write(MathX.BezierTangent(val.value, val2.value, val.tangent, val2.tangent, 0f), context);
		}
		else if (lerp >= (float)(Operands.Count - 1))
		{
			TangentPointDouble val3 = Operands.Evaluate(Operands.Count - 2, context);
			TangentPointDouble val4 = Operands.Evaluate(Operands.Count - 1, context);
			Interpolated.Write(val4.value, context);
			Tangent.Write(MathX.BezierTangent(val3.value, val4.value, val3.tangent, val4.tangent, 1f), context);
		}
		else
		{
			// For example, with 4 points and Lerp 2.25, num is 2 and the local t is 0.25, which
			// samples the segment between points 2 and 3.
			int num = (int)lerp;
			lerp -= (float)num;
			TangentPointDouble val5 = Operands.Evaluate(num, context);
			TangentPointDouble val6 = Operands.Evaluate(num + 1, context);
			Interpolated.Write(MathX.BezierCurve(val5.value, val6.value, val5.tangent, val6.tangent, lerp), context);
			Tangent.Write(MathX.BezierTangent(val5.value, val6.value, val5.tangent, val6.tangent, lerp), context);
		}
	}
}
