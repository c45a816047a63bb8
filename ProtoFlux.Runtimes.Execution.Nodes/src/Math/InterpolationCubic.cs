/*
 * Defines a tangent point, which pairs a value with a tangent, along with nodes that build one and
 * that run cubic interpolation between such points. Pack Tangent Point combines two double4 inputs
 * into the struct. The single Cubic Lerp node interpolates from one point to another, and the
 * multi node does the same along a list, using Lerp's integer part as the segment index and its
 * fraction as the local t.
 */
using System;
using Elements.Core;
using Elements.Data;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math
{
	[DataModelType]
	public readonly partial struct TangentPointDouble4 : IEquatable<TangentPointDouble4>
	{
		public readonly double4 value;

		public readonly double4 tangent;

		public TangentPointDouble4(double4 value, double4 tangent)
		{
			this.value = value;
			this.tangent = tangent;
		}

		public bool Equals(TangentPointDouble4 other)
		{
			return value.Equals(other.value) && tangent.Equals(other.tangent);
		}
	}
	[NodeName("Pack Tangent Point", false)]
	[NodeCategory("Math/Trigonometry")]
	[NodeOverload("Core.Math.PackTangentPoint")]
	public class PackTangentPointDouble4 : ValueFunctionNode<ExecutionContext, TangentPointDouble4>
	{
		public ValueArgument<double4> Value;

		public ValueArgument<double4> Tangent;

		protected override TangentPointDouble4 Compute(ExecutionContext context)
		{
			double4 value = Value.Evaluate(context);
			return new TangentPointDouble4(value, Tangent.Evaluate(context));
		}
	}
	[NodeName("Cubic Lerp", false)]
	[NodeCategory("Math/Interpolation")]
	[NodeOverload("Core.Math.CubicLerp")]
	public class CubicLerp_Double4 : ValueFunctionNode<ExecutionContext, double4>
	{
		public ValueArgument<TangentPointDouble4> From;

		public ValueArgument<TangentPointDouble4> To;

		public ValueArgument<float> Lerp;

		protected override double4 Compute(ExecutionContext context)
		{
			TangentPointDouble4 tangentPointDouble = From.Evaluate(context);
			TangentPointDouble4 tangentPointDouble2 = To.Evaluate(context);
			// MathX.CubicLerp takes the start's value and tangent, then the end's value and
			// tangent, which is a different order from the value, value, tangent, tangent order
			// the Bezier nodes use.
			return MathX.CubicLerp(in tangentPointDouble.value, in tangentPointDouble.tangent, in tangentPointDouble2.value, in tangentPointDouble2.tangent, Lerp.Evaluate(context));
		}
	}
	[NodeName("Cubic Lerp", false)]
	[NodeCategory("Math/Interpolation")]
	[NodeOverload("Core.Math.MultiCubicLerp")]
	public class MultiCubicLerp_Double4 : ValueFunctionNode<ExecutionContext, double4>
	{
		public readonly ValueInputList<TangentPointDouble4> Operands = new ValueInputList<TangentPointDouble4>();

		public ValueArgument<float> Lerp;

		protected override double4 Compute(ExecutionContext context)
		{
			if (Operands.Count == 0)
			{
				return default(double4);
			}
			float num = Lerp.Evaluate(context);
			if (float.IsNaN(num))
			{
				return double4.NaN;
			}
			// Outside 0 to Count - 1 only the nearest endpoint's value is returned and its tangent
			// goes unused; for example, lerp -1 gives point 0.
			if (num <= 0f)
			{
				return Operands.Evaluate(0, context, default(TangentPointDouble4)).value;
			}
			if (num >= (float)(Operands.Count - 1))
			{
				return Operands.Evaluate(Operands.Count - 1, context, default(TangentPointDouble4)).value;
			}
			// Lerp 0.75 with two points stays in segment 0 with t = 0.75.
			int num2 = (int)num;
			num -= (float)num2;
			TangentPointDouble4 tangentPointDouble = Operands.Evaluate(num2, context, default(TangentPointDouble4));
			TangentPointDouble4 tangentPointDouble2 = Operands.Evaluate(num2 + 1, context, default(TangentPointDouble4));
			return MathX.CubicLerp(in tangentPointDouble.value, in tangentPointDouble.tangent, in tangentPointDouble2.value, in tangentPointDouble2.tangent, num);
		}
	}
}
