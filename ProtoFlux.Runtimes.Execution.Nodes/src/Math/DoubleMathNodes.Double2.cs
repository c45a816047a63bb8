/*
 * Exposes double2 vector math as ProtoFlux nodes: the angle between two vectors, packing a point
 * with its tangent, and cubic, cosine, Bezier and spherical interpolation, with two-point and
 * list-driven variants. It also provides an nth root, averaging, wrapping into a unit period, and
 * uint3 ping-pong overloads. Each node reads its inputs from the execution context and hands them
 * to an Elements.Core MathX routine. The list-driven variants share one scheme: no operands gives
 * a zero vector and a NaN Lerp gives NaN. A Lerp at or past either end gives that end, and any
 * other value picks a segment by its integer part and blends by its fraction.
 */
using System;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using ProtoFlux.Runtimes.Execution.Nodes;
using Elements.Core;
using Elements.Data;
using static ProtoFlux.Runtimes.Execution.ExecutionContextExtensions;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math {
	/// <summary>
	/// Produces a single double, not a vector, by passing the From and To vectors to
	/// MathX.DeltaAngleRad.
	/// </summary>
	[NodeCategory("Math/Vectors")]
	[NodeName("Delta Angle Rad")]
	[NodeOverload("Core.Math.VectorDeltaAngleRad")]
	public class VectorDeltaAngleRad_Double2 : ValueFunctionNode<ExecutionContext, double>
	{
		public ValueArgument<double2> From;
		public ValueArgument<double2> To;

		protected override double Compute(ExecutionContext context)
		{
			// Indexes 0 and 1 line up with From and To, the first and second argument fields
			// declared above.
			double2 tvalue = ReadValue<double2>(0, context);
			double2 tvalue2 = ReadValue<double2>(1, context);
			return MathX.DeltaAngleRad(in tvalue, in tvalue2);
		}
	}
}


namespace ProtoFlux.Runtimes.Execution.Nodes.Math {
	[DataModelType]
	public readonly partial struct TangentPointDouble2 : IEquatable<TangentPointDouble2> {
		/// <summary>
		/// The point the curve passes through.
		/// </summary>
		public readonly double2 value;
		/// <summary>
		/// The tangent at that point, used by the cubic and Bezier nodes to shape the curve.
		/// </summary>
		public readonly double2 tangent;
		public TangentPointDouble2(double2 value, double2 tangent) {
			this.value = value;
			this.tangent = tangent;
		}
		/// <summary>
		/// Two tangent points are equal only when both their values and their tangents are equal.
		/// </summary>
		public bool Equals(TangentPointDouble2 other) {
			return value.Equals(other.value) && tangent.Equals(other.tangent);
		}
	}

	/// <summary>
	/// Bundles a value and a tangent into one TangentPointDouble2 so the interpolation nodes can
	/// take each end of a curve as a single input.
	/// </summary>
	[NodeName("Pack Tangent Point")]
	[NodeCategory("Math/Trigonometry")]
	[NodeOverload("Core.Math.PackTangentPoint")]
	public class PackTangentPointDouble2 : ValueFunctionNode<ExecutionContext, TangentPointDouble2>
	{
		public ValueArgument<double2> Value;
		public ValueArgument<double2> Tangent;

		protected override TangentPointDouble2 Compute(ExecutionContext context)
		{
			return new TangentPointDouble2(ReadValue<double2>(0, context), ReadValue<double2>(1, context));
		}
	}

	/// <summary>
	/// Blends between two tangent points with a float Lerp, passing the start value and tangent,
	/// then the end value and tangent, to MathX.CubicLerp.
	/// </summary>
	[NodeName("Cubic Lerp")]
	[NodeCategory("Math/Interpolation")]
	[NodeOverload("Core.Math.CubicLerp")]
	public class CubicLerp_Double2 : ValueFunctionNode<ExecutionContext, double2>
	{
		public ValueArgument<TangentPointDouble2> From;
		public ValueArgument<TangentPointDouble2> To;
		public ValueArgument<float> Lerp;

		protected override double2 Compute(ExecutionContext context)
		{
			var vFrom = ReadValue<TangentPointDouble2>(0, context);
			var vTo = ReadValue<TangentPointDouble2>(1, context);
			return MathX.CubicLerp(vFrom.value, vFrom.tangent, 
								   vTo.value, vTo.tangent, 
								   ReadValue<float>(2, context));
		}
	}

	[NodeName("Cubic Lerp")]
	[NodeCategory("Math/Interpolation")]
	[NodeOverload("Core.Math.MultiCubicLerp")]
	public class MultiCubicLerp_Double2 : ValueFunctionNode<ExecutionContext, double2>
	{
		/// <summary>
		/// Ordered control points; consecutive entries form the segments the Lerp value walks
		/// along.
		/// </summary>
		public readonly ValueInputList<TangentPointDouble2> Operands = new ValueInputList<TangentPointDouble2>();
		public ValueArgument<float> Lerp;

		protected override double2 Compute(ExecutionContext context)
		{
			int count = Operands.Count;
			// With no control points, the result is the zero vector.
			if (count == 0) return new double2();

			float lerp = ReadValue<float>(0, context);
			// NaN fails every comparison below, so without this check it would reach the int cast.
			if (float.IsNaN(lerp)) return double2.NaN;
			// Any Lerp of zero or less clamps to the first point's value; the tangent is dropped.
			if (lerp <= 0f) return Operands.Evaluate(0, context, default).value;
			// Clamps to the last point. With a single operand, count - 1 is 0, so every positive
			// Lerp ends here and index 1 is never read.
			if (lerp >= Operands.Count - 1) return Operands.Evaluate(count - 1, context, default).value;

			// Lerp is positive and below count - 1 here, so the cast floors. With 4 points and
			// Lerp 2.3, branchIndex is 2, the fraction is about 0.3, and the blend runs between
			// points 2 and 3.
			int branchIndex = (int)lerp;
			lerp -= branchIndex;

			var v1 = Operands.Evaluate(branchIndex, context, default);
			var v2 = Operands.Evaluate(branchIndex + 1, context, default);

			return MathX.CubicLerp(v1.value, v1.tangent, 
								   v2.value, v2.tangent, 
								   lerp);
		}
	}

	[NodeName("Cosine Lerp")]
	[NodeCategory("Math/Interpolation")]
	[NodeOverload("Core.Math.CosineLerp")]
	public partial class CosineLerp_Double2 : ValueFunctionNode<ExecutionContext, double2>
	{
		public ValueArgument<double2> A;
		public ValueArgument<double2> B;
		public ValueArgument<float> Lerp;
		protected override double2 Compute(ExecutionContext context) => MathX.CosineLerp(A.ReadValue(context), B.ReadValue(context), Lerp.ReadValue(context));
	}

	[NodeName("Cosine Lerp")]
	[NodeCategory("Math/Interpolation")]
	[NodeOverload("Core.Math.MultiCosineLerp")]
	public partial class MultiCosineLerp_Double2 : ValueFunctionNode<ExecutionContext, double2>
	{
		public readonly ValueInputList<double2> Operands = new ValueInputList<double2>();
		public ValueArgument<float> Lerp;

		/// <summary>
		/// Follows the same clamp-and-segment steps as the cubic list node, but on plain vectors,
		/// reading Lerp through its field and blending each segment with MathX.CosineLerp.
		/// </summary>
		protected override double2 Compute(ExecutionContext context)
		{
			if (Operands.Count == 0)
			{
				return default(double2);
			}
			float lerp = Lerp.ReadValue(context);
			if (float.IsNaN(lerp))
			{
				return double2.NaN;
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

	/// <summary>
	/// Writes two outputs from one evaluation: the point on the curve and the curve's tangent at
	/// the same Lerp.
	/// </summary>
	[NodeName("Bezier Curve")]
	[NodeCategory("Math/Interpolation")]
	[NodeOverload("Core.Math.BezierCurve")]
	public class BezierCurve_Double2 : VoidNode<ExecutionContext>
	{
		public ValueArgument<TangentPointDouble2> From;
		public ValueArgument<TangentPointDouble2> To;
		public ValueArgument<float> Lerp;

		public readonly ValueOutput<double2> Interpolated;
		public readonly ValueOutput<double2> Tangent;

		public BezierCurve_Double2() {
			Interpolated = new ValueOutput<double2>(this);
			Tangent = new ValueOutput<double2>(this);
		}

		protected override void ComputeOutputs(ExecutionContext context) {
			var vFrom = ReadValue<TangentPointDouble2>(0, context);
			var vTo = ReadValue<TangentPointDouble2>(1, context);
			var lerp = ReadValue<float>(2, context);
			// MathX.BezierCurve and BezierTangent take both values first and then both tangents,
			// unlike the value, tangent, value, tangent order that CubicLerp uses.
			Write(Interpolated, MathX.BezierCurve(vFrom.value, vTo.value, vFrom.tangent, vTo.tangent, lerp), context);
			Write(Tangent, MathX.BezierTangent(vFrom.value, vTo.value, vFrom.tangent, vTo.tangent, lerp), context);
		}
	}

	[NodeName("Bezier Curve")]
	[NodeCategory("Math/Interpolation")]
	[NodeOverload("Core.Math.MultiBezierCurve")]
	public class MultiBezierCurve_Double2 : VoidNode<ExecutionContext>
	{
		public readonly ValueInputList<TangentPointDouble2> Operands = new ValueInputList<TangentPointDouble2>();
		public ValueArgument<float> Lerp;

		public readonly ValueOutput<double2> Interpolated;
		public readonly ValueOutput<double2> Tangent;

		public MultiBezierCurve_Double2() {
			Interpolated = new ValueOutput<double2>(this);
			Tangent = new ValueOutput<double2>(this);
		}

		protected override void ComputeOutputs(ExecutionContext context)
		{
			int count = Operands.Count;
			// The empty case still writes both outputs, so neither is left holding a value from an
			// earlier run.
			if (count == 0) {
				Write(Interpolated, new double2(), context);
				Write(Tangent, new double2(), context);
				return;
			}

			float lerp = ReadValue<float>(0, context);
			if (float.IsNaN(lerp)) {
				Write(Interpolated, double2.NaN, context);
				Write(Tangent, double2.NaN, context);
				return;
			}
			// Below the start, the point is the first value, and the tangent is taken from the
			// first segment at t = 0, so the output keeps a direction rather than zero.
			if (lerp <= 0f) {
				var v0 = Operands.Evaluate(0, context, default);
				var v1 = Operands.Evaluate(1, context, default);
				Write(Interpolated, v0.value, context);
				Write(Tangent, MathX.BezierTangent(v0.value, v1.value, v0.tangent, v1.tangent, 0f), context);
				return;
			}
			// Past the end, the point is the last value, and the tangent comes from the final
			// segment, between points count - 2 and count - 1, at t = 1.
			if (lerp >= Operands.Count - 1) {
				var v0 = Operands.Evaluate(count - 2, context, default);
				var v1 = Operands.Evaluate(count - 1, context, default);
				Write(Interpolated, v1.value, context);
				Write(Tangent, MathX.BezierTangent(v0.value, v1.value, v0.tangent, v1.tangent, 1f), context);
				return;
			}

			// Lerp 1.75 over 3 points selects segment 1, between points 1 and 2, at t = 0.75 for
			// both outputs.
			int branchIndex = (int)lerp;
			lerp -= branchIndex;

			var vFrom = Operands.Evaluate(branchIndex, context, default);
			var vTo = Operands.Evaluate(branchIndex + 1, context, default);
			Write(Interpolated, MathX.BezierCurve(vFrom.value, vTo.value, vFrom.tangent, vTo.tangent, lerp), context);
			Write(Tangent, MathX.BezierTangent(vFrom.value, vTo.value, vFrom.tangent, vTo.tangent, lerp), context);
		}
	}

	/// <summary>
	/// Interpolates along an arc between From and To through MathX.Slerp, rather than along the
	/// straight line.
	/// </summary>
	[NodeName("Slerp")]
	[NodeCategory("Math/Interpolation")]
	[NodeOverload("Core.Math.Slerp")]
	public class Slerp_Double2 : ValueFunctionNode<ExecutionContext, double2>
	{
		public ValueArgument<double2> From;
		public ValueArgument<double2> To;
		public ValueArgument<float> Lerp;
		protected override double2 Compute(ExecutionContext context) {
			var vFrom = ReadValue<double2>(0, context);
			var vTo = ReadValue<double2>(1, context);
			return MathX.Slerp(vFrom, in vTo, ReadValue<float>(2, context));
		}
	}

	[NodeName("Slerp")]
	[NodeCategory("Math/Interpolation")]
	[NodeOverload("Core.Math.MultiSlerp")]
	public class MultiSlerp_Double2 : ValueFunctionNode<ExecutionContext, double2>
	{
		public readonly ValueInputList<double2> Operands = new ValueInputList<double2>();
		public ValueArgument<float> Lerp;

		/// <summary>
		/// Follows the list scheme above: the integer part of Lerp picks two adjacent vectors and
		/// the fraction is passed to MathX.Slerp.
		/// </summary>
		protected override double2 Compute(ExecutionContext context)
		{
			int count = Operands.Count;
			if (count == 0) return new double2();

			float lerp = ReadValue<float>(0, context);
			if (float.IsNaN(lerp)) return double2.NaN;
			if (lerp <= 0f) return Operands.Evaluate(0, context, default);
			if (lerp >= Operands.Count - 1) return Operands.Evaluate(count - 1, context, default);

			int branchIndex = (int)lerp;
			lerp -= branchIndex;

			var v1 = Operands.Evaluate(branchIndex, context, default);
			var v2 = Operands.Evaluate(branchIndex + 1, context, default);
			return MathX.Slerp(v1, in v2, lerp);
		}
	}

	/// <summary>
	/// Same inputs as Slerp, but computed through MathX.SlerpWithMagnitude.
	/// </summary>
	[NodeName("SlerpWithMagnitude")]
	[NodeCategory("Math/Interpolation")]
	[NodeOverload("Core.Math.SlerpWithMagnitude")]
	public class SlerpWithMagnitude_Double2 : ValueFunctionNode<ExecutionContext, double2>
	{
		public ValueArgument<double2> From;
		public ValueArgument<double2> To;
		public ValueArgument<float> Lerp;
		protected override double2 Compute(ExecutionContext context) {
			var vFrom = ReadValue<double2>(0, context);
			var vTo = ReadValue<double2>(1, context);
			return MathX.SlerpWithMagnitude(vFrom, vTo, ReadValue<float>(2, context));
		}
	}


	[NodeName("SlerpWithMagnitude")]
	[NodeCategory("Math/Interpolation")]
	[NodeOverload("Core.Math.MultiSlerpWithMagnitude")]
	public class MultiSlerpWithMagnitude_Double2 : ValueFunctionNode<ExecutionContext, double2>
	{
		public readonly ValueInputList<double2> Operands = new ValueInputList<double2>();
		public ValueArgument<float> Lerp;

		/// <summary>
		/// Follows the shared list scheme and blends each segment with MathX.SlerpWithMagnitude.
		/// </summary>
		protected override double2 Compute(ExecutionContext context)
		{
			int count = Operands.Count;
			if (count == 0) return new double2();

			float lerp = ReadValue<float>(0, context);
			if (float.IsNaN(lerp)) return double2.NaN;
			if (lerp <= 0f) return Operands.Evaluate(0, context, default);
			if (lerp >= Operands.Count - 1) return Operands.Evaluate(count - 1, context, default);

			int branchIndex = (int)lerp;
			lerp -= branchIndex;

			var v1 = Operands.Evaluate(branchIndex, context, default);
			var v2 = Operands.Evaluate(branchIndex + 1, context, default);
			return MathX.SlerpWithMagnitude(v1, v2, lerp);
		}
	}

	/// <summary>
	/// Computes the root as a power. N = 2 gives an exponent of 0.5, a square root; N = 3 gives
	/// about 0.333 for each component.
	/// </summary>
	[NodeName("n√x")]
	[NodeOverload("Core.Math.NthRoot")]
	[NodeCategory("Math")]
	public class NthRoot_Double2 : ValueFunctionNode<ExecutionContext, double2>
	{
		public ValueArgument<double2> Value;
		public ValueArgument<float> N;

		protected override double2 Compute(ExecutionContext context)
		{
			double2 tvalue = ReadValue<double2>(0, context);
			float num = ReadValue<float>(1, context);
			// The reciprocal is computed in float before MathX.Pow applies it to the double2
			// value.
			double2 value = MathX.Pow(tvalue, 1f / num);
			return value;
		}
	}

	[NodeName("Avg")]
	[NodeCategory("Math")]
	[NodeOverload("Core.Math.Avg")]
	public class Avg_Double2 : ValueFunctionNode<ExecutionContext, double2>
	{
		public ValueArgument<double2> A;
		public ValueArgument<double2> B;
		/// <summary>
		/// Averages exactly two vectors; the list node below handles any number.
		/// </summary>
		protected override double2 Compute(ExecutionContext context) => MathX.Average(ReadValue<double2>(0, context), ReadValue<double2>(1, context));
	}

	[NodeName("Avg")]
	[NodeCategory("Math")]
	[NodeOverload("Core.Math.AvgMulti")]
	public partial class AvgMulti_Double2 : ValueFunctionNode<ExecutionContext, double2>
	{
		public readonly ValueArgumentList<double2> Operands = new ValueArgumentList<double2>();

		protected override double2 Compute(ExecutionContext context)
		{
			// Starts from zero so that an empty list returns the zero vector.
			double2 num = double2.Zero;
			if (Operands.Count == 0)
			{
				// Returning early here keeps the division below from dividing by a zero count.
				return num;
			}
			for (int i = 0; i < Operands.Count; i++)
			{
				num += Operands.ReadValue(i, context);
			}
			// Divides the component-wise sum by the count. For (1,2) and (3,4), the sum is (4,6)
			// and the result is (2,3).
			return num / (double)Operands.Count;
		}
	}

	[NodeName("Repeat 01")]
	[NodeCategory("Math")]
	[NodeOverload("Core.Math.Repeat01")]
	public class Repeat01_Double2 : ValueFunctionNode<ExecutionContext, double2>
	{
		public ValueArgument<double2> Value;
		/// <summary>
		/// Passes a fixed period of 1.0 to MathX.Repeat, so Value is wrapped with a period of one.
		/// </summary>
		protected override double2 Compute(ExecutionContext context) => MathX.Repeat(ReadValue<double2>(0, context), 1.0);
	}

	/// <summary>
	/// Each of the three PingPong overloads pairs uint3 and uint inputs differently. All return
	/// uint3 through MathX.PingPongSafe, and the N and Length fields are read at indexes 0 and 1.
	/// </summary>
	[NodeName("Ping Pong")]
	[NodeCategory("Math")]
	[NodeOverload("Core.Math.PingPong")]
	public class PingPong_Uint3 : ValueFunctionNode<ExecutionContext, uint3>
	{
		public ValueArgument<uint3> N;
		public ValueArgument<uint3> Length;
		protected override uint3 Compute(ExecutionContext context) => MathX.PingPongSafe(ReadValue<uint3>(0, context), ReadValue<uint3>(1, context));
	}
	[NodeCategory("Math")]
	[NodeOverload("Core.Math.PingPong")]
	public class PingPong_Uint3_Uint : ValueFunctionNode<ExecutionContext, uint3>
	{
		public ValueArgument<uint3> N;
		public ValueArgument<uint> Length;
		protected override uint3 Compute(ExecutionContext context) => MathX.PingPongSafe(ReadValue<uint3>(0, context), ReadValue<uint>(1, context));
	}
	[NodeCategory("Math")]
	[NodeOverload("Core.Math.PingPong")]
	public class PingPong_Uint_Uint3 : ValueFunctionNode<ExecutionContext, uint3>
	{
		public ValueArgument<uint> N;
		public ValueArgument<uint3> Length;
		protected override uint3 Compute(ExecutionContext context) => MathX.PingPongSafe(ReadValue<uint>(0, context), ReadValue<uint3>(1, context));
	}
}
