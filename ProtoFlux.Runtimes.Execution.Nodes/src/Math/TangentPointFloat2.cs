/*
 * Defines TangentPointFloat2, which pairs a float2 point with its tangent, plus nodes that pack
 * one and interpolate along such points. Cubic and Bezier nodes take tangent points, while cosine
 * lerp takes plain float2 values. Each multi-point node maps Lerp onto its operand list the same
 * way: NaN gives NaN, values outside the range clamp to an end operand, and otherwise the integer
 * part picks a segment and the fraction is the parameter within it. The Bezier nodes return
 * nothing and instead write a position and a tangent to two outputs.
 */
using Elements.Core;
using Elements.Data;
using ProtoFlux.Core;
using System;
using System.Runtime.CompilerServices;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math;

/// <summary>
/// Immutable value type whose Equals treats two instances as equal only when both the point and the
/// tangent match.
/// </summary>
[DataModelType]
public readonly struct TangentPointFloat2(float2 value, float2 tangent) : IEquatable<TangentPointFloat2>
{
	public readonly float2 value = value;
	public readonly float2 tangent = tangent;

	public bool Equals(TangentPointFloat2 other) => value.Equals(other.value) && tangent.Equals(other.tangent);
}

[NodeCategory("Math/Trigonometry")]
[NodeOverload("Core.Math.PackTangentPoint"), NodeName("Pack Tangent Point", false)]
public class PackTangentPointFloat2 : ValueFunctionNode<ExecutionContext, TangentPointFloat2>
{
	public ValueArgument<float2> Value;
	public ValueArgument<float2> Tangent;

	/// <summary>
	/// Combines the two inputs unchanged; its result is what the cubic and Bezier nodes read.
	/// </summary>
	protected override TangentPointFloat2 Compute(ExecutionContext context) => new(Value.ReadValue(context), Tangent.ReadValue(context));
}

[NodeCategory("Math/Interpolation")]
[NodeOverload("Core.Math.CubicLerp"), NodeName("Cubic Lerp", false)]
public class CubicLerp_Float2 : ValueFunctionNode<ExecutionContext, float2>
{
	public ValueArgument<TangentPointFloat2> From;
	public ValueArgument<TangentPointFloat2> To;
	public ValueArgument<float> Lerp;

	protected override float2 Compute(ExecutionContext context)
	{
		var from = From.ReadValue(context);
		var to = To.ReadValue(context);
		// MathX.CubicLerp takes value, tangent, value, tangent, whereas the Bezier calls below
		// pass both values before both tangents.
		return MathX.CubicLerp(from.value, from.tangent, to.value, to.tangent, Lerp.ReadValue(context));
	}
}

[NodeCategory("Math/Interpolation")]
[NodeOverload("Core.Math.MultiCubicLerp"), NodeName("Cubic Lerp", false)]
public class MultiCubicLerp_Float2 : ValueFunctionNode<ExecutionContext, float2>
{
	public readonly ValueInputList<TangentPointFloat2> Operands = new();
	public ValueArgument<float> Lerp;

	protected override float2 Compute(ExecutionContext context)
	{
		if (Operands.Count == 0) return default;
		float lerp = Lerp.ReadValue(context);
		if (float.IsNaN(lerp)) return float2.NaN;
		// At the clamped ends only the end point's value is returned, and its tangent is dropped.
		if (lerp <= 0) return Operands.Evaluate(0, context, default).value;
		if (lerp >= Operands.Count - 1) return Operands.Evaluate(Operands.Count - 1, context, default).value;

		var idx = (int)lerp;
		// Example: with three operands and Lerp 1.6, idx is 1 and t is 0.6 between operands 1 and
		// 2, each supplying its own tangent.
		lerp -= idx;
		var from = Operands.Evaluate(idx, context, default);
		var to = Operands.Evaluate(idx + 1, context, default);
		return MathX.CubicLerp(from.value, from.tangent, to.value, to.tangent, lerp);
	}
}

[NodeCategory("Math/Interpolation")]
[NodeOverload("Core.Math.CosineLerp"), NodeName("Cosine Lerp", false)]
public class CosineLerp_Float2 : ValueFunctionNode<ExecutionContext, float2>
{
	public ValueArgument<float2> A;
	public ValueArgument<float2> B;
	public ValueArgument<float> Lerp;

	protected override float2 Compute(ExecutionContext context) => MathX.CosineLerp(A.ReadValue(context), B.ReadValue(context), Lerp.ReadValue(context));
}

[NodeCategory("Math/Interpolation")]
[NodeOverload("Core.Math.MultiCosineLerp"), NodeName("Cosine Lerp", false)]
public class MultiCosineLerp_Float2 : ValueFunctionNode<ExecutionContext, float2>
{
	public readonly ValueInputList<float2> Operands = new();
	public ValueArgument<float> Lerp;

	protected override float2 Compute(ExecutionContext context)
	{
		if (Operands.Count == 0)
		{
			return default(float2);
		}
		float lerp = Lerp.ReadValue(context);
		if (float.IsNaN(lerp))
		{
			return float2.NaN;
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

[NodeCategory("Math/Interpolation")]
[NodeOverload("Core.Math.BezierCurve"), NodeName("Bezier Curve", false)]
public class BezierCurve_Float2 : VoidNode<ExecutionContext>
{
	public ValueArgument<TangentPointFloat2> From;
	public ValueArgument<TangentPointFloat2> To;
	public ValueArgument<float> Lerp;

	public readonly ValueOutput<float2> Interpolated;
	public readonly ValueOutput<float2> Tangent;

	/// <summary>
	/// The outputs are readonly, so they are created here and bound to this node before any
	/// ComputeOutputs call writes to them.
	/// </summary>
	public BezierCurve_Float2()
	{
		Interpolated = new ValueOutput<float2>(this);
		Tangent = new ValueOutput<float2>(this);
	}

	protected override void ComputeOutputs(ExecutionContext context)
	{
		var from = From.ReadValue(context);
		var to = To.ReadValue(context);
		float lerp = Lerp.ReadValue(context);
		// Both outputs are computed from the same points and Lerp, so position and tangent belong
		// to one parameter value.
		Interpolated.Write(MathX.BezierCurve(from.value, to.value, from.tangent, to.tangent, lerp), context);
		Tangent.Write(MathX.BezierTangent(from.value, to.value, from.tangent, to.tangent, lerp), context);
	}
}

[NodeCategory("Math/Interpolation")]
[NodeOverload("Core.Math.MultiBezierCurve"), NodeName("Bezier Curve", false)]
public class MultiBezierCurve_Float2 : VoidNode<ExecutionContext>
{
	public readonly ValueInputList<TangentPointFloat2> Operands = new();

	public ValueArgument<float> Lerp;

	public readonly ValueOutput<float2> Interpolated;
	public readonly ValueOutput<float2> Tangent;

	public MultiBezierCurve_Float2()
	{
		Interpolated = new ValueOutput<float2>(this);
		Tangent = new ValueOutput<float2>(this);
	}

	protected override void ComputeOutputs(ExecutionContext context)
	{
		// The empty and NaN cases still write both outputs, since this node has no return value to
		// carry a result.
		if (Operands.Count == 0)
		{
			Interpolated.Write(default, context);
			Tangent.Write(default, context);
			return;
		}
		float lerp = Lerp.ReadValue(context);
		if (float.IsNaN(lerp))
		{
			Interpolated.Write(float2.NaN, context);
			Tangent.Write(float2.NaN, context);
			return;
		}
		// Before the start, the position is the first point, and the tangent comes from the first
		// segment at parameter 0 rather than staying at default.
		if (lerp <= 0)
		{
			var from = Operands.Evaluate(0, context, default);
			var to = Operands.Evaluate(1, context, default);
			Interpolated.Write(from.value, context);
			Tangent.Write(MathX.BezierTangent(from.value, to.value, from.tangent, to.tangent, 0f), context);
			return;
		}
		// Past the end, the position is the last point, and the tangent comes from the last
		// segment at parameter 1. With three operands and Lerp 5, that is the segment from operand
		// 1 to operand 2.
		if (lerp >= Operands.Count - 1)
		{
			var from = Operands.Evaluate(Operands.Count - 2, context, default);
			var to = Operands.Evaluate(Operands.Count - 1, context, default);
			Interpolated.Write(to.value, context);
			Tangent.Write(MathX.BezierTangent(from.value, to.value, from.tangent, to.tangent, 1f), context);
			return;
		}

		var idx = (int)lerp;
		lerp -= idx;
		var from2 = Operands.Evaluate(idx, context, default);
		var to2 = Operands.Evaluate(idx + 1, context, default);
		Interpolated.Write(MathX.BezierCurve(from2.value, to2.value, from2.tangent, to2.tangent, lerp), context);
		Tangent.Write(MathX.BezierTangent(from2.value, to2.value, from2.tangent, to2.tangent, lerp), context);
	}
}
