/*
 * Evaluates a piecewise Bezier path through a list of tangent points and writes both the point on
 * the path and its tangent. The Lerp argument is a position along the list. Its integer part picks
 * the segment between two neighbouring points, and its fraction is the parameter within that
 * segment. Positions at or before the start, or at or after the last point, clamp to the path's
 * ends.
 */
using System;
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math;

[NodeCategory("Math/Interpolation")]
[NodeName("Bezier Curve", false)]
[NodeOverload("Core.Math.MultiBezierCurve")]
public class MultiBezierCurve_Float3 : VoidNode<ExecutionContext>
{
	public readonly ValueInputList<TangentPointFloat3> Operands;

	public ValueArgument<float> Lerp;

	public readonly ValueOutput<float3> Interpolated;

	public readonly ValueOutput<float3> Tangent;

	protected override void ComputeOutputs(ExecutionContext context)
	{
		// Both outputs are still written, as default vectors, and Lerp is never read when there
		// are no points.
		if (Operands.Count == 0)
		{
			Interpolated.Write(default(float3), context);
			Tangent.Write(default(float3), context);
			return;
		}

		// Lerp is the only ValueArgument, so it sits at index 0. The points come through the
		// Evaluate calls on the list.
		float l = ExecutionContextExtensions.ReadValue<float>(0, context);
		// A NaN position can't pick a segment, so NaN is written to both outputs.
		if (float.IsNaN(l))
		{
			Interpolated.Write(float3.NaN, context);
			Tangent.Write(float3.NaN, context);
			return;
		}
		if (l <= 0f)
		{
			TangentPointFloat3 tangentPointFloat = Operands.Evaluate(0, context, default(TangentPointFloat3));
			TangentPointFloat3 tangentPointFloat2 = Operands.Evaluate(1, context, default(TangentPointFloat3));
			Interpolated.Write(tangentPointFloat.value, context);
			Tangent.Write(MathX.BezierTangent(tangentPointFloat.value, tangentPointFloat2.value, tangentPointFloat.tangent, tangentPointFloat2.tangent, 0f), context);
		}
		else if (l >= (float)(Operands.Count - 1))
		{
			// Past the end, the value is the last point, and the tangent is that of the final
			// segment at t=1.
			TangentPointFloat3 tangentPointFloat3 = Operands.Evaluate(Operands.Count - 2, context, default(TangentPointFloat3));
			TangentPointFloat3 tangentPointFloat4 = Operands.Evaluate(Operands.Count - 1, context, default(TangentPointFloat3));
			Interpolated.Write(tangentPointFloat4.value, context);
			Tangent.Write(MathX.BezierTangent(tangentPointFloat3.value, tangentPointFloat4.value, tangentPointFloat3.tangent, tangentPointFloat4.tangent, 1f), context);
		}
		else
		{
			// Here l is strictly between 0 and Count-1, so truncation matches floor. For example,
			// l=2.25 uses points 2 and 3 with t=0.25.
			int num = (int)l;
			l -= (float)num;
			TangentPointFloat3 tangentPointFloat5 = Operands.Evaluate(num, context, default(TangentPointFloat3));
			TangentPointFloat3 tangentPointFloat6 = Operands.Evaluate(num + 1, context, default(TangentPointFloat3));
			Interpolated.Write(MathX.BezierCurve(tangentPointFloat5.value, tangentPointFloat6.value, tangentPointFloat5.tangent, tangentPointFloat6.tangent, l), context);
			Tangent.Write(MathX.BezierTangent(tangentPointFloat5.value, tangentPointFloat6.value, tangentPointFloat5.tangent, tangentPointFloat6.tangent, l), context);
		}
	}

	public MultiBezierCurve_Float3()
	{
		Operands = new ValueInputList<TangentPointFloat3>();
		Interpolated = new ValueOutput<float3>(this);
		Tangent = new ValueOutput<float3>(this);
	}
}
