/*
 * Defines a value-plus-tangent pair for float4 and a set of graph nodes that interpolate float4
 * values through MathX using cubic, cosine, Bezier, slerp and slerp-with-magnitude curves. The
 * single-segment nodes read two endpoints and a Lerp factor and pass them straight to MathX. The
 * Multi variants treat Lerp as a position along an input list. They clamp that position to the
 * list ends and interpolate between the two neighbouring operands using its fractional part. The
 * tangent-based nodes take their endpoints as TangentPointFloat4, which the Pack node builds from
 * two separate float4 inputs.
 */
using ProtoFlux.Core;
using Elements.Core;
using Elements.Data;
using System;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math;

[DataModelType]
public readonly partial struct TangentPointFloat4 : IEquatable<TangentPointFloat4>
{
	/// <summary>
	/// Position of the point; the cubic and Bezier nodes below use it as the curve endpoint.
	/// </summary>
	public readonly float4 value;

	/// <summary>
	/// Direction paired with value; the nodes below pass it as the tangent argument of
	/// MathX.CubicLerp, BezierCurve and BezierTangent.
	/// </summary>
	public readonly float4 tangent;

	public TangentPointFloat4(float4 value, float4 tangent)
	{
		this.value = value;
		this.tangent = tangent;
	}

	/// <summary>
	/// Two points are equal only when both the value and the tangent compare equal via
	/// float4.Equals.
	/// </summary>
	public bool Equals(TangentPointFloat4 other)
	{
		return value.Equals(other.value) && tangent.Equals(other.tangent);
	}
}

[NodeName("Pack Tangent Point")]
[NodeCategory("Math/Trigonometry")]
[NodeOverload("Core.Math.PackTangentPoint")]
public class PackTangentPointFloat4 : ValueFunctionNode<ExecutionContext, TangentPointFloat4>
{
	public ValueArgument<float4> Value;

	public ValueArgument<float4> Tangent;

	protected override TangentPointFloat4 Compute(ExecutionContext context)
	{
		// Combines the two inputs into one TangentPointFloat4 so they can feed the From, To or
		// Operands inputs of the tangent-based nodes.
		return new TangentPointFloat4(Value.ReadValue(context), Tangent.ReadValue(context));
	}
}

[NodeName("Cubic Lerp")]
[NodeCategory("Math/Interpolation")]
[NodeOverload("Core.Math.CubicLerp")]
public class CubicLerp_Float4 : ValueFunctionNode<ExecutionContext, float4>
{
	public ValueArgument<TangentPointFloat4> From;

	public ValueArgument<TangentPointFloat4> To;

	public ValueArgument<float> Lerp;

	protected override float4 Compute(ExecutionContext context)
	{
		TangentPointFloat4 tangentPointFloat = From.ReadValue(context);
		TangentPointFloat4 tangentPointFloat2 = To.ReadValue(context);
		// MathX.CubicLerp takes its arguments as start value, start tangent, end value, end
		// tangent, factor; the Bezier calls further down use a different order.
		return MathX.CubicLerp(in tangentPointFloat.value, in tangentPointFloat.tangent, in tangentPointFloat2.value, in tangentPointFloat2.tangent, Lerp.ReadValue(context));
	}
}

[NodeName("Cubic Lerp")]
[NodeCategory("Math/Interpolation")]
[NodeOverload("Core.Math.MultiCubicLerp")]
public class MultiCubicLerp_Float4 : ValueFunctionNode<ExecutionContext, float4>
{
	/// <summary>
	/// Ordered control points that Lerp indexes into, so Lerp 0 is the first point and Lerp Count-1
	/// is the last.
	/// </summary>
	public readonly ValueInputList<TangentPointFloat4> Operands;

	public ValueArgument<float> Lerp;

	public MultiCubicLerp_Float4()
	{
		Operands = new ValueInputList<TangentPointFloat4>();
	}

	protected override float4 Compute(ExecutionContext context)
	{
		// An empty list yields the zero vector instead of reading any operand.
		if (Operands.Count == 0)
		{
			return default(float4);
		}
		float value = Lerp.ReadValue(context);
		// NaN fails both range comparisons below and would otherwise reach the integer cast, so it
		// is returned as an all-NaN vector instead.
		if (float.IsNaN(value))
		{
			return float4.NaN;
		}
		// Clamping at both ends keeps num and num+1 inside the list; with a single operand, any
		// non-NaN Lerp lands in one of these two branches, because Count-1 is 0.
		if (value <= 0f)
		{
			return Operands.Evaluate(0, context, default(TangentPointFloat4)).value;
		}
		if (value >= (float)(Operands.Count - 1))
		{
			return Operands.Evaluate(Operands.Count - 1, context, default(TangentPointFloat4)).value;
		}
		// The integer part selects the segment and the remainder is the local factor. For example,
		// with 4 operands and Lerp 2.3, num is 2, value becomes about 0.3, and operands 2 and 3
		// are interpolated.
		int num = (int)value;
		value -= num;
		TangentPointFloat4 tangentPointFloat = Operands.Evaluate(num, context, default(TangentPointFloat4));
		TangentPointFloat4 tangentPointFloat2 = Operands.Evaluate(num + 1, context, default(TangentPointFloat4));
		return MathX.CubicLerp(in tangentPointFloat.value, in tangentPointFloat.tangent, in tangentPointFloat2.value, in tangentPointFloat2.tangent, value);
	}
}

[NodeName("Cosine Lerp")]
[NodeCategory("Math/Interpolation")]
[NodeOverload("Core.Math.CosineLerp")]
public partial class CosineLerp_Float4 : ValueFunctionNode<ExecutionContext, float4>
{
	public ValueArgument<float4> A;

	public ValueArgument<float4> B;

	public ValueArgument<float> Lerp;

	protected override float4 Compute(ExecutionContext context) => MathX.CosineLerp(A.ReadValue(context), B.ReadValue(context), Lerp.ReadValue(context));
}

[NodeName("Cosine Lerp")]
[NodeCategory("Math/Interpolation")]
[NodeOverload("Core.Math.MultiCosineLerp")]
public partial class MultiCosineLerp_Float4 : ValueFunctionNode<ExecutionContext, float4>
{
	public readonly ValueInputList<float4> Operands;

	public ValueArgument<float> Lerp;

	public MultiCosineLerp_Float4()
	{
		Operands = new ValueInputList<float4>();
	}

	/// <summary>
	/// Uses the same clamping and segment split as MultiCubicLerp_Float4, applied to plain float4
	/// operands with MathX.CosineLerp.
	/// </summary>
	protected override float4 Compute(ExecutionContext context)
	{
		if (Operands.Count == 0)
		{
			return default(float4);
		}
		float lerp = Lerp.ReadValue(context);
		if (float.IsNaN(lerp))
		{
			return float4.NaN;
		}
		if (lerp <= 0f)
		{
			return Operands.Evaluate(0, context);
		}
		if (lerp >= (float)(Operands.Count - 1))
		{
			return Operands.Evaluate(Operands.Count - 1, context);
		}
		int num = (int)lerp;
		lerp -= (float)num;
		return MathX.CosineLerp(Operands.Evaluate(num, context), Operands.Evaluate(num + 1, context), lerp);
	}
}

[NodeName("Bezier Curve")]
[NodeCategory("Math/Interpolation")]
[NodeOverload("Core.Math.BezierCurve")]
public class BezierCurve_Float4 : VoidNode<ExecutionContext>
{
	public ValueArgument<TangentPointFloat4> From;

	public ValueArgument<TangentPointFloat4> To;

	public ValueArgument<float> Lerp;

	public readonly ValueOutput<float4> Interpolated;

	public readonly ValueOutput<float4> Tangent;

	public BezierCurve_Float4()
	{
		Interpolated = new ValueOutput<float4>(this);
		Tangent = new ValueOutput<float4>(this);
	}

	protected override void ComputeOutputs(ExecutionContext context)
	{
		TangentPointFloat4 tangentPointFloat = From.ReadValue(context);
		TangentPointFloat4 tangentPointFloat2 = To.ReadValue(context);
		// MathX.BezierCurve and BezierTangent take both values first and then both tangents,
		// unlike CubicLerp. The same inputs give the point on the curve and its tangent at Lerp.
		Interpolated.Write(MathX.BezierCurve(tangentPointFloat.value, tangentPointFloat2.value, tangentPointFloat.tangent, tangentPointFloat2.tangent, Lerp.ReadValue(context)), context);
		Tangent.Write(MathX.BezierTangent(tangentPointFloat.value, tangentPointFloat2.value, tangentPointFloat.tangent, tangentPointFloat2.tangent, Lerp.ReadValue(context)), context);
	}
}

[NodeName("Bezier Curve")]
[NodeCategory("Math/Interpolation")]
[NodeOverload("Core.Math.MultiBezierCurve")]
public class MultiBezierCurve_Float4 : VoidNode<ExecutionContext>
{
	public readonly ValueInputList<TangentPointFloat4> Operands;

	public ValueArgument<float> Lerp;

	public readonly ValueOutput<float4> Interpolated;

	public readonly ValueOutput<float4> Tangent;

	public MultiBezierCurve_Float4()
	{
		Operands = new ValueInputList<TangentPointFloat4>();
		Interpolated = new ValueOutput<float4>(this);
		Tangent = new ValueOutput<float4>(this);
	}

	protected override void ComputeOutputs(ExecutionContext context)
	{
		// Both outputs are written on each return path, here as zero vectors.
		if (Operands.Count == 0)
		{
			Interpolated.Write(default(float4), context);
			Tangent.Write(default(float4), context);
			return;
		}
		float value = Lerp.ReadValue(context);
		if (float.IsNaN(value))
		{
			Interpolated.Write(float4.NaN, context);
			Tangent.Write(float4.NaN, context);
			return;
		}
		// At or before the start, the point is the first operand's value, and the tangent comes
		// from the first segment (operands 0 and 1) evaluated at factor 0.
		if (value <= 0f)
		{
			TangentPointFloat4 tangentPointFloat = Operands.Evaluate(0, context, default(TangentPointFloat4));
			TangentPointFloat4 tangentPointFloat2 = Operands.Evaluate(1, context, default(TangentPointFloat4));
			Interpolated.Write(tangentPointFloat.value, context);
			Tangent.Write(MathX.BezierTangent(tangentPointFloat.value, tangentPointFloat2.value, tangentPointFloat.tangent, tangentPointFloat2.tangent, 0f), context);
			return;
		}
		// At or past the end, the point is the last operand's value, and the tangent comes from
		// the last segment (operands Count-2 and Count-1) evaluated at factor 1.
		if (value >= (float)(Operands.Count - 1))
		{
			TangentPointFloat4 tangentPointFloat3 = Operands.Evaluate(Operands.Count - 2, context, default(TangentPointFloat4));
			TangentPointFloat4 tangentPointFloat4 = Operands.Evaluate(Operands.Count - 1, context, default(TangentPointFloat4));
			Interpolated.Write(tangentPointFloat4.value, context);
			Tangent.Write(MathX.BezierTangent(tangentPointFloat3.value, tangentPointFloat4.value, tangentPointFloat3.tangent, tangentPointFloat4.tangent, 1f), context);
			return;
		}
		// Interior positions split Lerp like the other Multi nodes. For example, Lerp 1.5 over 3
		// operands evaluates the segment between operands 1 and 2 at 0.5 for both outputs.
		int num = (int)value;
		value -= num;
		TangentPointFloat4 tangentPointFloat5 = Operands.Evaluate(num, context, default(TangentPointFloat4));
		TangentPointFloat4 tangentPointFloat6 = Operands.Evaluate(num + 1, context, default(TangentPointFloat4));
		Interpolated.Write(MathX.BezierCurve(tangentPointFloat5.value, tangentPointFloat6.value, tangentPointFloat5.tangent, tangentPointFloat6.tangent, value), context);
		Tangent.Write(MathX.BezierTangent(tangentPointFloat5.value, tangentPointFloat6.value, tangentPointFloat5.tangent, tangentPointFloat6.tangent, value), context);
	}
}

[NodeName("Slerp")]
[NodeCategory("Math/Interpolation")]
[NodeOverload("Core.Math.Slerp")]
public class Slerp_Float4 : ValueFunctionNode<ExecutionContext, float4>
{
	public ValueArgument<float4> From;

	public ValueArgument<float4> To;

	public ValueArgument<float> Lerp;

	protected override float4 Compute(ExecutionContext context)
	{
		float4 source = From.ReadValue(context);
		float4 value = To.ReadValue(context);
		return MathX.Slerp(source, in value, Lerp.ReadValue(context));
	}
}

[NodeName("Slerp")]
[NodeCategory("Math/Interpolation")]
[NodeOverload("Core.Math.MultiSlerp")]
public class MultiSlerp_Float4 : ValueFunctionNode<ExecutionContext, float4>
{
	public readonly ValueInputList<float4> Operands;

	public ValueArgument<float> Lerp;

	public MultiSlerp_Float4()
	{
		Operands = new ValueInputList<float4>();
	}

	protected override float4 Compute(ExecutionContext context)
	{
		if (Operands.Count == 0)
		{
			return default(float4);
		}
		float value = Lerp.ReadValue(context);
		if (float.IsNaN(value))
		{
			return float4.NaN;
		}
		if (value <= 0f)
		{
			return Operands.Evaluate(0, context, default(float4));
		}
		if (value >= (float)(Operands.Count - 1))
		{
			return Operands.Evaluate(Operands.Count - 1, context, default(float4));
		}
		// Slerps between neighbouring operands after the same NaN check, clamping and
		// integer/fraction split as the other Multi nodes.
		int num = (int)value;
		value -= num;
		float4 source = Operands.Evaluate(num, context, default(float4));
		float4 value2 = Operands.Evaluate(num + 1, context, default(float4));
		return MathX.Slerp(source, in value2, value);
	}
}

[NodeName("SlerpWithMagnitude")]
[NodeCategory("Math/Interpolation")]
[NodeOverload("Core.Math.SlerpWithMagnitude")]
public class SlerpWithMagnitude_Float4 : ValueFunctionNode<ExecutionContext, float4>
{
	public ValueArgument<float4> From;

	public ValueArgument<float4> To;

	public ValueArgument<float> Lerp;

	protected override float4 Compute(ExecutionContext context)
	{
		float4 value = From.ReadValue(context);
		float4 value2 = To.ReadValue(context);
		// The inputs go to MathX.SlerpWithMagnitude exactly as read; this node does not normalize
		// them.
		return MathX.SlerpWithMagnitude(in value, in value2, Lerp.ReadValue(context));
	}
}
