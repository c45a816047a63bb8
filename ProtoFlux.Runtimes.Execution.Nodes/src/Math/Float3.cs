/*
 * ProtoFlux value nodes for `float3` math. Each node's `Compute` evaluates its `ValueArgument`
 * inputs against the `ExecutionContext` and passes them to the matching `MathX` routine. Classes
 * that share a `NodeOverload` key are variants of one operation that differ only in which operands
 * are `float3` and which are scalar `float`. `TangentPointFloat3` pairs a point with a tangent:
 * `PackTangentPointFloat3` builds it, and the cubic and Bezier nodes take it apart. The
 * multi-operand lerp nodes use the integer part of `Lerp` to pick a pair of neighbouring list
 * entries and the fractional part to blend them.
 */
using System;
using Elements.Core;
using Elements.Data;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution.Nodes.Math;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math;

/// <summary>
/// The three rounding nodes name their `Legacy*` counterpart in `FeatureUpgradeReplacement`; each
/// counterpart is a separate node class that calls a separately named `MathX.Legacy*` method.
/// </summary>
[FeatureUpgradeReplacement("NetCore", 0, typeof(LegacyRoundToInt_Float3))]
[NodeName("Round To Int")]
[NodeCategory("Math")]
[NodeOverload("Core.Math.RoundToInt")]
public class RoundToInt_Float3 : ValueFunctionNode<ExecutionContext, int3>
{
	public ValueArgument<float3> N;
	protected override int3 Compute(ExecutionContext context)
	{
		var n = N.Evaluate(context);
		// The float3 is passed by readonly reference and the result is an `int3`, so overflow and
		// NaN handling are whatever `MathX.RoundToInt` does for each component.
		return MathX.RoundToInt(in n);
	}
}
[FeatureUpgradeReplacement("NetCore", 0, typeof(LegacyCeilToInt_Float3))]
[NodeName("CeilToInt")]
[NodeCategory("Math")]
[NodeOverload("Core.Math.CeilToInt")]
public class CeilToInt_Float3 : ValueFunctionNode<ExecutionContext, int3>
{
	public ValueArgument<float3> N;
	protected override int3 Compute(ExecutionContext context)
	{
		var n = N.Evaluate(context);
		return MathX.CeilToInt(in n);
	}
}
[FeatureUpgradeReplacement("NetCore", 0, typeof(LegacyFloorToInt_Float3))]
[NodeName("FloorToInt")]
[NodeCategory("Math")]
[NodeOverload("Core.Math.FloorToInt")]
public class FloorToInt_Float3 : ValueFunctionNode<ExecutionContext, int3>
{
	public ValueArgument<float3> N;
	protected override int3 Compute(ExecutionContext context)
	{
		var n = N.Evaluate(context);
		return MathX.FloorToInt(in n);
	}
}
/// <summary>
/// Same shape as `RoundToInt_Float3` but routed to `MathX.LegacyRoundToInt`, under its own
/// `NodeOverload` key rather than `Core.Math.RoundToInt`.
/// </summary>
[NodeName("LegacyRoundToInt")]
[NodeCategory("Math")]
[NodeOverload("Core.Math.LegacyRoundToInt")]
public class LegacyRoundToInt_Float3 : ValueFunctionNode<ExecutionContext, int3>
{
	public ValueArgument<float3> N;
	protected override int3 Compute(ExecutionContext context)
	{
		var n = N.Evaluate(context);
		return MathX.LegacyRoundToInt(in n);
	}
}
[NodeName("LegacyCeilToInt")]
[NodeCategory("Math")]
[NodeOverload("Core.Math.LegacyCeilToInt")]
public class LegacyCeilToInt_Float3 : ValueFunctionNode<ExecutionContext, int3>
{
	public ValueArgument<float3> N;
	protected override int3 Compute(ExecutionContext context)
	{
		var n = N.Evaluate(context);
		return MathX.LegacyCeilToInt(in n);
	}
}
[NodeName("LegacyFloorToInt")]
[NodeCategory("Math")]
[NodeOverload("Core.Math.LegacyFloorToInt")]
public class LegacyFloorToInt_Float3 : ValueFunctionNode<ExecutionContext, int3>
{
	public ValueArgument<float3> N;
	protected override int3 Compute(ExecutionContext context)
	{
		var n = N.Evaluate(context);
		return MathX.LegacyFloorToInt(in n);
	}
}
[NodeName("Atan2")]
[NodeCategory("Math/Trigonometry")]
[NodeOverload("Core.Math.Atan2")]
public class Atan2_Float3 : ValueFunctionNode<ExecutionContext, float3>
{
	public ValueArgument<float3> Y;
	public ValueArgument<float3> X;
	/// <summary>
	/// `Y` is evaluated and passed first, then `X`, matching the `atan2(y, x)` convention; swapping
	/// them changes the quadrant of every result.
	/// </summary>
	protected override float3 Compute(ExecutionContext context)
	{
		var y = Y.Evaluate(context);
		var x = X.Evaluate(context);
		return MathX.Atan2(in y, in x);
	}
}
/// <summary>
/// No `NodeName` attribute, unlike `Atan2_Float3`; it shares the `Core.Math.Atan2` overload key and
/// takes a scalar `X` with a vector `Y`.
/// </summary>
[NodeCategory("Math/Trigonometry")]
[NodeOverload("Core.Math.Atan2")]
public class Atan2_Float3_Float : ValueFunctionNode<ExecutionContext, float3>
{
	public ValueArgument<float3> Y;
	public ValueArgument<float> X;
	protected override float3 Compute(ExecutionContext context)
	{
		var y = Y.Evaluate(context);
		var x = X.Evaluate(context);
		// The scalar `x` goes by value while the vector goes by `in`, selecting the mixed
		// `MathX.Atan2` overload.
		return MathX.Atan2(in y, x);
	}
}
[NodeCategory("Math/Trigonometry")]
[NodeOverload("Core.Math.Atan2")]
public class Atan2_Float_Float3 : ValueFunctionNode<ExecutionContext, float3>
{
	public ValueArgument<float> Y;
	public ValueArgument<float3> X;
	protected override float3 Compute(ExecutionContext context)
	{
		var y = Y.Evaluate(context);
		var x = X.Evaluate(context);
		return MathX.Atan2(y, in x);
	}
}
/// <summary>
/// `N` is the base and `Power` the exponent; the two mixed variants below keep that order and only
/// change which side is scalar.
/// </summary>
[NodeName("n<sup>y")]
[NodeCategory("Math")]
[NodeOverload("Core.Math.Pow")]
public class Pow_Float3 : ValueFunctionNode<ExecutionContext, float3>
{
	public ValueArgument<float3> N;
	public ValueArgument<float3> Power;
	protected override float3 Compute(ExecutionContext context)
	{
		var n = N.Evaluate(context);
		var power = Power.Evaluate(context);
		return MathX.Pow(in n, in power);
	}
}
[NodeCategory("Math")]
[NodeOverload("Core.Math.Pow")]
public class Pow_Float3_Float : ValueFunctionNode<ExecutionContext, float3>
{
	public ValueArgument<float3> N;
	public ValueArgument<float> Power;
	protected override float3 Compute(ExecutionContext context)
	{
		var n = N.Evaluate(context);
		var power = Power.Evaluate(context);
		return MathX.Pow(in n, power);
	}
}
[NodeCategory("Math")]
[NodeOverload("Core.Math.Pow")]
public class Pow_Float_Float3 : ValueFunctionNode<ExecutionContext, float3>
{
	public ValueArgument<float> N;
	public ValueArgument<float3> Power;
	protected override float3 Compute(ExecutionContext context)
	{
		var n = N.Evaluate(context);
		var power = Power.Evaluate(context);
		return MathX.Pow(n, in power);
	}
}
/// <summary>
/// `N` is the value whose logarithm is taken and `Base` is the logarithm base; both are handed to
/// `MathX.Log` in that order.
/// </summary>
[NodeName("Log<sub>N")]
[NodeCategory("Math")]
[NodeOverload("Core.Math.LogN")]
public class LogN_Float3 : ValueFunctionNode<ExecutionContext, float3>
{
	public ValueArgument<float3> N;
	public ValueArgument<float3> Base;
	protected override float3 Compute(ExecutionContext context)
	{
		var n = N.Evaluate(context);
		var b = Base.Evaluate(context);
		return MathX.Log(in n, in b);
	}
}
[NodeCategory("Math")]
[NodeOverload("Core.Math.LogN")]
public class LogN_Float3_Float : ValueFunctionNode<ExecutionContext, float3>
{
	public ValueArgument<float3> N;
	public ValueArgument<float> Base;
	protected override float3 Compute(ExecutionContext context)
	{
		var n = N.Evaluate(context);
		var b = Base.Evaluate(context);
		return MathX.Log(in n, b);
	}
}
[NodeCategory("Math")]
[NodeOverload("Core.Math.LogN")]
public class LogN_Float_Float3 : ValueFunctionNode<ExecutionContext, float3>
{
	public ValueArgument<float> N;
	public ValueArgument<float3> Base;
	protected override float3 Compute(ExecutionContext context)
	{
		var n = N.Evaluate(context);
		var b = Base.Evaluate(context);
		return MathX.Log(n, in b);
	}
}
[NodeName("Ping Pong")]
[NodeCategory("Math")]
[NodeOverload("Core.Math.PingPong")]
public class PingPong_Float3 : ValueFunctionNode<ExecutionContext, float3>
{
	public ValueArgument<float3> N;
	public ValueArgument<float3> Length;
	protected override float3 Compute(ExecutionContext context)
	{
		var n = N.Evaluate(context);
		var length = Length.Evaluate(context);
		// Calls the `Safe` variant of `PingPong`, as do the two mixed-type overloads below.
		return MathX.PingPongSafe(in n, in length);
	}
}
[NodeCategory("Math")]
[NodeOverload("Core.Math.PingPong")]
public class PingPong_Float3_Float : ValueFunctionNode<ExecutionContext, float3>
{
	public ValueArgument<float3> N;
	public ValueArgument<float> Length;
	protected override float3 Compute(ExecutionContext context)
	{
		var n = N.Evaluate(context);
		var length = Length.Evaluate(context);
		return MathX.PingPongSafe(in n, length);
	}
}
[NodeCategory("Math")]
[NodeOverload("Core.Math.PingPong")]
public class PingPong_Float_Float3 : ValueFunctionNode<ExecutionContext, float3>
{
	public ValueArgument<float> N;
	public ValueArgument<float3> Length;
	protected override float3 Compute(ExecutionContext context)
	{
		var n = N.Evaluate(context);
		var length = Length.Evaluate(context);
		return MathX.PingPongSafe(n, in length);
	}
}
[NodeName("Is Between")]
[NodeCategory("Math")]
[NodeOverload("Core.Math.IsBetween")]
public class IsBetween_Float3 : ValueFunctionNode<ExecutionContext, bool>
{
	public ValueArgument<float3> Value;
	public ValueArgument<float3> Min;
	public ValueArgument<float3> Max;
	/// <summary>
	/// Returns a single `bool` for the whole vector rather than a per-component result; `value` is
	/// passed by value while `min` and `max` go by `in`.
	/// </summary>
	protected override bool Compute(ExecutionContext context)
	{
		var value = Value.Evaluate(context);
		var min = Min.Evaluate(context);
		var max = Max.Evaluate(context);
		return MathX.IsBetween(value, in min, in max);
	}
}
[NodeCategory("Math/Interpolation")]
[NodeName("Inverse Lerp")]
[NodeOverload("Core.Math.InverseLerp")]
public class InverseLerp_Float3 : ValueFunctionNode<ExecutionContext, float3>
{
	public ValueArgument<float3> From;
	public ValueArgument<float3> To;
	public ValueArgument<float3> Value;
	protected override float3 Compute(ExecutionContext context)
	{
		var from = From.Evaluate(context);
		var to = To.Evaluate(context);
		var value = Value.Evaluate(context);
		// Argument order is from, to, value, matching the input declaration order.
		return MathX.InverseLerp(in from, in to, in value);
	}
}
[DataModelType]
public readonly partial struct TangentPointFloat3 : IEquatable<TangentPointFloat3>
{
	/// <summary>
	/// Both fields are readonly and set only by the constructor, so a packed point cannot change
	/// after it flows between nodes.
	/// </summary>
	public readonly float3 value;
	public readonly float3 tangent;

	public TangentPointFloat3(float3 value, float3 tangent)
	{
		this.value = value;
		this.tangent = tangent;
	}

	/// <summary>
	/// Two points are equal only when both the position and the tangent compare equal through
	/// `float3.Equals`.
	/// </summary>
	public bool Equals(TangentPointFloat3 other)
	{
		return value.Equals(other.value) && tangent.Equals(other.tangent);
	}
}
[NodeName("Pack Tangent Point")]
[NodeCategory("Math/Trigonometry")]
[NodeOverload("Core.Math.PackTangentPoint")]
public class PackTangentPointFloat3 : ValueFunctionNode<ExecutionContext, TangentPointFloat3>
{
	public ValueArgument<float3> Value;
	public ValueArgument<float3> Tangent;

	protected override TangentPointFloat3 Compute(ExecutionContext context)
	{
		var value = Value.Evaluate(context);
		var tangent = Tangent.Evaluate(context);

		// No normalisation or validation is applied; the tangent is stored exactly as evaluated.
		return new TangentPointFloat3(value, tangent);
	}
}
[NodeName("Cubic Lerp")]
[NodeCategory("Math/Interpolation")]
[NodeOverload("Core.Math.CubicLerp")]
public class CubicLerp_Float3 : ValueFunctionNode<ExecutionContext, float3>
{
	public ValueArgument<TangentPointFloat3> From;
	public ValueArgument<TangentPointFloat3> To;
	public ValueArgument<float> Lerp;

	protected override float3 Compute(ExecutionContext context)
	{
		var from = From.Evaluate(context);
		var to = To.Evaluate(context);
		var lerp = Lerp.Evaluate(context);
		// `MathX.CubicLerp` receives value and tangent interleaved per endpoint (from value, from
		// tangent, to value, to tangent); the Bezier node below orders them differently.
		return MathX.CubicLerp(in from.value, in from.tangent, in to.value, in to.tangent, lerp);
	}
}
[NodeName("Cubic Lerp")]
[NodeCategory("Math/Interpolation")]
[NodeOverload("Core.Math.MultiCubicLerp")]
public class MultiCubicLerp_Float3 : ValueFunctionNode<ExecutionContext, float3>
{
		/// <summary>
		/// Each entry is a packed point and tangent; the list index is the position along the curve
		/// that `Lerp` addresses.
		/// </summary>
		public readonly ValueInputList<TangentPointFloat3> Operands = new ValueInputList<TangentPointFloat3>();

		public ValueArgument<float> Lerp;

		protected override float3 Compute(ExecutionContext context)
		{
				int count = Operands.Count;

				// An empty list yields the zero vector without evaluating `Lerp` at all.
				if (count == 0)
				{
						return default;
				}

				float lerp = Lerp.Evaluate(context);

				// NaN is checked first because every comparison with NaN is false, so it would
				// otherwise fall through to the `(int)` cast below.
				if (float.IsNaN(lerp))
				{
						return float3.NaN;
				}

				// Values at or below 0 clamp to the first point's value; the tangents are ignored
				// there.
				if (lerp <= 0f)
				{
						return Operands.Evaluate(0, context).value;
				}

				// Values at or past the last index clamp to the last point. With one operand, any
				// non-NaN lerp is caught by one of these two clamps, so `index + 1` is never
				// evaluated.
				if (lerp >= count - 1)
				{
						return Operands.Evaluate(count - 1, context).value;
				}

				// Example: four operands with lerp 1.25 gives index 1 and local lerp 0.25,
				// blending operands 1 and 2. Because lerp is below `count - 1` here, `index + 1`
				// stays within the list.
				int index = (int)lerp;
				lerp -= index;

				var value = Operands.Evaluate(index, context);
				// Despite its name, `tangent` holds the next whole point; its `.value` is the
				// segment end and its `.tangent` that end's tangent.
				var tangent = Operands.Evaluate(index + 1, context);
				return MathX.CubicLerp(in value.value, in value.tangent, in tangent.value, in tangent.tangent, lerp);
		}
}
[NodeName("Cosine Lerp")]
[NodeCategory("Math/Interpolation")]
[NodeOverload("Core.Math.CosineLerp")]
public partial class CosineLerp_Float3 : ValueFunctionNode<ExecutionContext, float3>
{
	public ValueArgument<float3> A;
	public ValueArgument<float3> B;
	public ValueArgument<float> Lerp;
	/// <summary>
	/// All three inputs are read inline through `ReadValue` and passed straight to
	/// `MathX.CosineLerp` in declaration order.
	/// </summary>
	protected override float3 Compute(ExecutionContext context) => MathX.CosineLerp(A.ReadValue(context), B.ReadValue(context), Lerp.ReadValue(context));
}
[NodeName("Cosine Lerp")]
[NodeCategory("Math/Interpolation")]
[NodeOverload("Core.Math.MultiCosineLerp")]
public partial class MultiCosineLerp_Float3 : ValueFunctionNode<ExecutionContext, float3>
{
	/// <summary>
	/// Plain vectors here, not tangent points, since cosine interpolation uses only the two
	/// endpoints.
	/// </summary>
	public readonly ValueInputList<float3> Operands = new ValueInputList<float3>();
	public ValueArgument<float> Lerp;

	protected override float3 Compute(ExecutionContext context)
	{
		if (Operands.Count == 0)
		{
			return default(float3);
		}
		// `Lerp` is read only after the empty-list check, so an empty list never evaluates it.
		float lerp = Lerp.ReadValue(context);
		if (float.IsNaN(lerp))
		{
			return float3.NaN;
		}
		if (lerp <= 0f)
		{
			return Operands.Evaluate(0, context);
		}
		// The upper clamp uses the same `count - 1` bound as the cubic version. Example: three
		// operands with lerp 2.0 or 7.5 both return operand 2.
		if (lerp >= (float)(Operands.Count - 1))
		{
			return Operands.Evaluate(Operands.Count - 1, context);
		}
		// Truncation toward zero is only reached for lerp strictly between 0 and `count - 1`, so
		// here it equals floor. Example: lerp 0.6 blends operands 0 and 1 at 0.6.
		int num = (int)lerp;
		lerp -= (float)num;
		return MathX.CosineLerp(Operands.Evaluate(num, context), Operands.Evaluate(num + 1, context), lerp);
	}
}
/// <summary>
/// A `VoidNode` that produces two values at once through `ComputeOutputs`, rather than returning
/// one value from `Compute`.
/// </summary>
[NodeName("Bezier Curve")]
[NodeCategory("Math/Interpolation")]
[NodeOverload("Core.Math.BezierCurve")]
public class BezierCurve_Float3 : VoidNode<ExecutionContext>
{
	public ValueArgument<TangentPointFloat3> From;
	public ValueArgument<TangentPointFloat3> To;
	public ValueArgument<float> Lerp;

	public readonly ValueOutput<float3> Interpolated;
	public readonly ValueOutput<float3> Tangent;

	public BezierCurve_Float3()
	{
		// Both outputs are created with this node as owner in the constructor, since the fields
		// are readonly.
		Interpolated = new ValueOutput<float3>(this);
		Tangent = new ValueOutput<float3>(this);
	}

	protected override void ComputeOutputs(ExecutionContext context)
	{
		var from = From.Evaluate(context);
		var to = To.Evaluate(context);
		var lerp = Lerp.Evaluate(context);

		// Argument order here is both values then both tangents, unlike `CubicLerp`. Both writes
		// use identical inputs, so `Interpolated` and `Tangent` describe the same point on the
		// curve.
		Interpolated.Write(MathX.BezierCurve(from.value, to.value, from.tangent, to.tangent, lerp), context);
		Tangent.Write(MathX.BezierTangent(from.value, to.value, from.tangent, to.tangent, lerp), context);
	}
}
