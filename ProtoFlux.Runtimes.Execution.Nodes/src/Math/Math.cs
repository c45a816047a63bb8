/*
 * Single-precision math nodes for the ProtoFlux execution runtime: each node reads its inputs from
 * the ExecutionContext by argument index and produces a value, mostly by handing the inputs to
 * Elements.Core's MathX. TangentPointFloat pairs a value with its tangent. Pack Tangent Point
 * builds one, and the cubic-lerp and Bezier nodes consume pairs or lists of them. The Multi
 * variants treat an input list as a chain of segments: the integer part of Lerp picks a segment,
 * the fractional part is the position within it, and inputs outside the list's range clamp to the
 * first or last operand. The Bezier nodes are void nodes that write two outputs instead of
 * returning one value.
 */
using System;
using Elements.Core;
using Elements.Data;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math;

[NodeName("n<sup>y")]
[NodeCategory("Math")]
[NodeOverload("Core.Math.Pow")]
public class Pow_Float : ValueFunctionNode<ExecutionContext, float>
{
	public ValueArgument<float> N;

	public ValueArgument<float> Power;

	protected override float Compute(ExecutionContext context)
	{
		// Argument indices follow field order, so index 0 is N (the base) and index 1 is Power
		// (the exponent).
		return MathX.Pow(0.ReadValue<float>(context), 1.ReadValue<float>(context));
	}
}
[NodeName("Log<sub>N")]
[NodeCategory("Math")]
[NodeOverload("Core.Math.LogN")]
public class LogN_Float : ValueFunctionNode<ExecutionContext, float>
{
	public ValueArgument<float> N;

	public ValueArgument<float> Base;

	protected override float Compute(ExecutionContext context)
	{
		// N (index 0) and Base (index 1) go to MathX.Log in that order; swapping the fields would
		// swap the operands.
		return MathX.Log(0.ReadValue<float>(context), 1.ReadValue<float>(context));
	}
}
[NodeName("Ping Pong")]
[NodeCategory("Math")]
[NodeOverload("Core.Math.PingPong")]
public class PingPong_Float : ValueFunctionNode<ExecutionContext, float>
{
	public ValueArgument<float> N;

	public ValueArgument<float> Length;

	protected override float Compute(ExecutionContext context)
	{
		return MathX.PingPongSafe(0.ReadValue<float>(context), 1.ReadValue<float>(context));
	}
}
[NodeName("Is Between")]
[NodeCategory("Math")]
[NodeOverload("Core.Math.IsBetween")]
public class IsBetween_Float : ValueFunctionNode<ExecutionContext, bool>
{
	public ValueArgument<float> Value;

	public ValueArgument<float> Min;

	public ValueArgument<float> Max;

	protected override bool Compute(ExecutionContext context)
	{
		// Indices 0, 1 and 2 are Value, Min and Max, passed to MathX.IsBetween in declaration
		// order.
		return MathX.IsBetween(0.ReadValue<float>(context), 1.ReadValue<float>(context), 2.ReadValue<float>(context));
	}
}
/// <summary>
/// Immutable value-plus-tangent pair that serves as the control point for the cubic and Bezier
/// interpolation nodes.
/// </summary>
[DataModelType]
public readonly struct TangentPointFloat : IEquatable<TangentPointFloat>
{
	public readonly float value;

	public readonly float tangent;

	public TangentPointFloat(float value, float tangent)
	{
		this.value = value;
		this.tangent = tangent;
	}

	/// <summary>
	/// Uses float.Equals rather than ==, so two points whose fields are both NaN compare equal.
	/// </summary>
	public bool Equals(TangentPointFloat other)
	{
		if (value.Equals(other.value))
		{
			return tangent.Equals(other.tangent);
		}
		return false;
	}
}
[NodeName("Pack Tangent Point")]
[NodeCategory("Math/Trigonometry")]
[NodeOverload("Core.Math.PackTangentPoint")]
public class PackTangentPointFloat : ValueFunctionNode<ExecutionContext, TangentPointFloat>
{
	public ValueArgument<float> Value;

	public ValueArgument<float> Tangent;

	protected override TangentPointFloat Compute(ExecutionContext context)
	{
		// Index 0 (Value) becomes the point's value and index 1 (Tangent) its tangent.
		return new TangentPointFloat(0.ReadValue<float>(context), 1.ReadValue<float>(context));
	}
}
[NodeName("Cubic Lerp")]
[NodeCategory("Math/Interpolation")]
[NodeOverload("Core.Math.CubicLerp")]
public class CubicLerp_Float : ValueFunctionNode<ExecutionContext, float>
{
	public ValueArgument<TangentPointFloat> From;

	public ValueArgument<TangentPointFloat> To;

	public ValueArgument<float> Lerp;

	protected override float Compute(ExecutionContext context)
	{
		TangentPointFloat tangentPointFloat = 0.ReadValue<TangentPointFloat>(context);
		TangentPointFloat tangentPointFloat2 = 1.ReadValue<TangentPointFloat>(context);
		// MathX.CubicLerp takes each point's value followed by its tangent, then the interpolation
		// factor from Lerp at index 2.
		return MathX.CubicLerp(tangentPointFloat.value, tangentPointFloat.tangent, tangentPointFloat2.value, tangentPointFloat2.tangent, 2.ReadValue<float>(context));
	}
}
[NodeName("Cubic Lerp")]
[NodeCategory("Math/Interpolation")]
[NodeOverload("Core.Math.MultiCubicLerp")]
public class MultiCubicLerp_Float : ValueFunctionNode<ExecutionContext, float>
{
	/// <summary>
	/// Ordered control points; consecutive pairs form the segments that Lerp walks through.
	/// </summary>
	public readonly ValueInputList<TangentPointFloat> Operands;

	public ValueArgument<float> Lerp;

	public MultiCubicLerp_Float()
	{
		Operands = new ValueInputList<TangentPointFloat>();
	}

	protected override float Compute(ExecutionContext context)
	{
		// An empty list yields 0 without reading Lerp.
		if (Operands.Count == 0)
		{
			return 0f;
		}
		// Lerp is argument 0 because Operands is an input list, not an argument. NaN is returned
		// directly, since it fails every comparison below and would otherwise reach the int cast.
		float num = 0.ReadValue<float>(context);
		if (float.IsNaN(num))
		{
			return float.NaN;
		}
		// Lerp at or below 0 clamps to the first operand's value.
		if (num <= 0f)
		{
			return Operands.Evaluate(0, context).value;
		}
		// Lerp at or past Count - 1 clamps to the last operand. With a single operand, Count - 1
		// is 0, so every positive Lerp lands here.
		if (num >= (float)(Operands.Count - 1))
		{
			return Operands.Evaluate(Operands.Count - 1, context).value;
		}
		// Example: with 4 operands and Lerp 2.3, the segment is 2 and the fraction is about 0.3,
		// interpolating between operands 2 and 3. Because Lerp is below Count - 1 here, index num2
		// + 1 stays in range.
		int num2 = (int)num;
		num -= (float)num2;
		TangentPointFloat tangentPointFloat = Operands.Evaluate(num2, context);
		TangentPointFloat tangentPointFloat2 = Operands.Evaluate(num2 + 1, context);
		return MathX.CubicLerp(tangentPointFloat.value, tangentPointFloat.tangent, tangentPointFloat2.value, tangentPointFloat2.tangent, num);
	}
}
[NodeName("Cosine Lerp")]
[NodeCategory("Math/Interpolation")]
[NodeOverload("Core.Math.CosineLerp")]
public class CosineLerp_Float : ValueFunctionNode<ExecutionContext, float>
{
	public ValueArgument<float> A;

	public ValueArgument<float> B;

	public ValueArgument<float> Lerp;

	protected override float Compute(ExecutionContext context)
	{
		// The weight eases from 0 to 1 as Lerp goes from 0 to 1; Lerp 0.5 gives (1 - cos(π/2)) / 2
		// = 0.5. Lerp is not clamped and the weight repeats with period 2, so Lerp 2 gives weight
		// 0 again.
		float num = (1f - MathX.Cos(2.ReadValue<float>(context) * (float)System.Math.PI)) / 2f;
		// Weighted blend: A scaled by (1 - weight) plus B scaled by the weight.
		return 0.ReadValue<float>(context) * (1f - num) + 1.ReadValue<float>(context) * num;
	}
}
[NodeName("Cosine Lerp")]
[NodeCategory("Math/Interpolation")]
[NodeOverload("Core.Math.MultiCosineLerp")]
public class MultiCosineLerp_Float : ValueFunctionNode<ExecutionContext, float>
{
	public readonly ValueInputList<float> Operands;

	public ValueArgument<float> Lerp;

	public MultiCosineLerp_Float()
	{
		Operands = new ValueInputList<float>();
	}

	protected override float Compute(ExecutionContext context)
	{
		if (Operands.Count == 0)
		{
			return 0f;
		}
		float num = 0.ReadValue<float>(context);
		if (float.IsNaN(num))
		{
			return float.NaN;
		}
		// Out-of-range Lerp clamps to the first or last operand, as in the multi cubic lerp.
		if (num <= 0f)
		{
			return Operands.Evaluate(0, context);
		}
		if (num >= (float)(Operands.Count - 1))
		{
			return Operands.Evaluate(Operands.Count - 1, context);
		}
		// The integer part picks the segment from operand num2 to num2 + 1, and num keeps only the
		// fraction.
		int num2 = (int)num;
		num -= (float)num2;
		// Cosine ease of the in-segment fraction; a fraction of 0.5 gives a weight of 0.5, the
		// segment midpoint.
		float num3 = (1f - MathX.Cos(num * (float)System.Math.PI)) / 2f;
		float num4 = Operands.Evaluate(num2, context);
		// The later operand gets the weight and the earlier one the remainder.
		return Operands.Evaluate(num2 + 1, context) * num3 + num4 * (1f - num3);
	}
}
[NodeName("Bezier Curve")]
[NodeCategory("Math/Interpolation")]
[NodeOverload("Core.Math.BezierCurve")]
public class BezierCurve_Float : VoidNode<ExecutionContext>
{
	public ValueArgument<TangentPointFloat> From;

	public ValueArgument<TangentPointFloat> To;

	public ValueArgument<float> Lerp;

	public readonly ValueOutput<float> Interpolated;

	public readonly ValueOutput<float> Tangent;

	public BezierCurve_Float()
	{
		Interpolated = new ValueOutput<float>(this);
		Tangent = new ValueOutput<float>(this);
	}

	protected override void ComputeOutputs(ExecutionContext context)
	{
		TangentPointFloat tangentPointFloat = 0.ReadValue<TangentPointFloat>(context);
		TangentPointFloat tangentPointFloat2 = 1.ReadValue<TangentPointFloat>(context);
		// Unlike CubicLerp, MathX.BezierCurve takes both values first and then both tangents.
		Interpolated.Write(MathX.BezierCurve(tangentPointFloat.value, tangentPointFloat2.value, tangentPointFloat.tangent, tangentPointFloat2.tangent, 2.ReadValue<float>(context)), context);
		// Lerp is read a second time with the same index, so both outputs use the same factor.
		Tangent.Write(MathX.BezierTangent(tangentPointFloat.value, tangentPointFloat2.value, tangentPointFloat.tangent, tangentPointFloat2.tangent, 2.ReadValue<float>(context)), context);
	}
}
[NodeName("Bezier Curve")]
[NodeCategory("Math/Interpolation")]
[NodeOverload("Core.Math.MultiBezierCurve")]
public class MultiBezierCurve_Float : VoidNode<ExecutionContext>
{
	public readonly ValueInputList<TangentPointFloat> Operands;

	public ValueArgument<float> Lerp;

	public readonly ValueOutput<float> Interpolated;

	public readonly ValueOutput<float> Tangent;

	public MultiBezierCurve_Float()
	{
		Operands = new ValueInputList<TangentPointFloat>();
		Interpolated = new ValueOutput<float>(this);
		Tangent = new ValueOutput<float>(this);
	}

	protected override void ComputeOutputs(ExecutionContext context)
	{
		// An empty list still writes 0 to both outputs, so readers of Interpolated and Tangent get
		// a value.
		if (Operands.Count == 0)
		{
			Interpolated.Write(0f, context);
			Tangent.Write(0f, context);
			return;
		}
		float num = 0.ReadValue<float>(context);
		if (float.IsNaN(num))
		{
			Interpolated.Write(float.NaN, context);
			Tangent.Write(float.NaN, context);
		}
		else if (num <= 0f)
		{
			// At or before the start, the value is exactly the first operand, and the tangent is
			// the first segment's tangent at t = 0.
			TangentPointFloat tangentPointFloat = Operands.Evaluate(0, context);
			TangentPointFloat tangentPointFloat2 = Operands.Evaluate(1, context);
			Interpolated.Write(tangentPointFloat.value, context);
			Tangent.Write(MathX.BezierTangent(tangentPointFloat.value, tangentPointFloat2.value, tangentPointFloat.tangent, tangentPointFloat2.tangent, 0f), context);
		}
		else if (num >= (float)(Operands.Count - 1))
		{
			// At or past the end, the value is exactly the last operand, and the tangent is the
			// last segment's tangent at t = 1.
			TangentPointFloat tangentPointFloat3 = Operands.Evaluate(Operands.Count - 2, context);
			TangentPointFloat tangentPointFloat4 = Operands.Evaluate(Operands.Count - 1, context);
			Interpolated.Write(tangentPointFloat4.value, context);
			Tangent.Write(MathX.BezierTangent(tangentPointFloat3.value, tangentPointFloat4.value, tangentPointFloat3.tangent, tangentPointFloat4.tangent, 1f), context);
		}
		else
		{
			// Example: Lerp 1.75 selects the segment from operand 1 to operand 2 at t ≈ 0.75.
			int num2 = (int)num;
			num -= (float)num2;
			TangentPointFloat tangentPointFloat5 = Operands.Evaluate(num2, context);
			TangentPointFloat tangentPointFloat6 = Operands.Evaluate(num2 + 1, context);
			Interpolated.Write(MathX.BezierCurve(tangentPointFloat5.value, tangentPointFloat6.value, tangentPointFloat5.tangent, tangentPointFloat6.tangent, num), context);
			Tangent.Write(MathX.BezierTangent(tangentPointFloat5.value, tangentPointFloat6.value, tangentPointFloat5.tangent, tangentPointFloat6.tangent, num), context);
		}
	}
}
[NodeName("n√x")]
[NodeOverload("Core.Math.NthRoot")]
[NodeCategory("Math")]
public class NthRoot_Float : ValueFunctionNode<ExecutionContext, float>
{
	public ValueArgument<float> Value;

	public ValueArgument<float> N;

	protected override float Compute(ExecutionContext context)
	{
		// Computes the N-th root as Value raised to 1/N; Value 8 with N 3 gives 8^(1/3) ≈ 2. N = 0
		// makes the exponent +∞ under float division.
		return MathX.Pow(0.ReadValue<float>(context), 1f / 1.ReadValue<float>(context));
	}
}
[NodeName("Remap")]
[NodeOverload("Core.Math.Remap")]
[NodeCategory("Math")]
public class Remap_Float : ValueFunctionNode<ExecutionContext, float>
{
	public ValueArgument<float> InMin;

	public ValueArgument<float> InMax;

	public ValueArgument<float> OutMin;

	public ValueArgument<float> OutMax;

	public ValueArgument<float> Value;

	protected override float Compute(ExecutionContext context)
	{
		float num = 0.ReadValue<float>(context);
		float num2 = 1.ReadValue<float>(context);
		float num3 = 2.ReadValue<float>(context);
		float num4 = 3.ReadValue<float>(context);
		// Value is index 4 because it is declared last, yet it is passed to MathX.Remap first,
		// ahead of the two ranges.
		return MathX.Remap(4.ReadValue<float>(context), num, num2, num3, num4);
	}
}
[NodeCategory("Math")]
[NodeOverload("Core.Math.Remap11_01")]
public class Remap11_01_Float : ValueFunctionNode<ExecutionContext, float>
{
	public ValueArgument<float> Value;

	protected override float Compute(ExecutionContext context)
	{
		return MathX.Remap11_01(0.ReadValue<float>(context));
	}
}
[NodeName("Avg")]
[NodeCategory("Math")]
[NodeOverload("Core.Math.Avg")]
public class Avg_Float : ValueFunctionNode<ExecutionContext, float>
{
	public ValueArgument<float> A;

	public ValueArgument<float> B;

	protected override float Compute(ExecutionContext context)
	{
		float num = 0.ReadValue<float>(context);
		float num2 = 1.ReadValue<float>(context);
		// MathX.Average takes its operands by ref, so they are first copied into locals.
		return MathX.Average(ref num, ref num2);
	}
}
[NodeName("Avg")]
[NodeCategory("Math")]
[NodeOverload("Core.Math.AvgMulti")]
public class AvgMulti_Float : ValueFunctionNode<ExecutionContext, float>
{
	public readonly ValueArgumentList<float> Operands;

	public AvgMulti_Float()
	{
		Operands = new ValueArgumentList<float>();
	}

	protected override float Compute(ExecutionContext context)
	{
		float num = 0f;
		// An empty list returns 0 rather than dividing by a zero count.
		if (Operands.Count == 0)
		{
			return num;
		}
		for (int i = 0; i < Operands.Count; i++)
		{
			num += Operands.ReadValue(i, context);
		}
		// Arithmetic mean of all operands; inputs 1, 2 and 6 sum to 9, giving 9 / 3 = 3.
		return num / (float)Operands.Count;
	}
}
[NodeName("Repeat 01")]
[NodeCategory("Math")]
[NodeOverload("Core.Math.Repeat01")]
public class Repeat01_Float : ValueFunctionNode<ExecutionContext, float>
{
	public ValueArgument<float> Value;

	protected override float Compute(ExecutionContext context)
	{
		// Wraps Value with a fixed length of 1.
		return MathX.Repeat(0.ReadValue<float>(context), 1f);
	}
}
