/*
 * Provides ProtoFlux value-function nodes that do math on color and colorX values. Each node's
 * Compute evaluates its argument inputs against the ExecutionContext and hands the values to a
 * MathX function, returning that result unchanged. The two multi-operand slerp nodes first choose
 * a neighbouring pair of list entries from the integer part of Lerp, then interpolate between them
 * by the fractional part. The color nodes also carry a FeatureUpgradeReplacement attribute naming
 * ColorManagement, Color and ColorX, which the colorX nodes lack. No node keeps state between
 * evaluations.
 */
using System;
using System.Linq;
using Elements.Data;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using ProtoFlux.Runtimes.Execution.Nodes;
using Elements.Core;


namespace ProtoFlux.Runtimes.Execution.Nodes.Math
{
	[NodeName("Slerp", false)]
	[NodeCategory("Math/Interpolation")]
	[NodeOverload("Core.Math.Slerp")]
	[FeatureUpgradeReplacement("ColorManagement", 0, "Color", "ColorX")]
	public class Slerp_Color : ValueFunctionNode<ExecutionContext, color>
	{
		public ValueArgument<color> From;
		public ValueArgument<color> To;
		public ValueArgument<float> Lerp;
		/// <summary>
		/// From, To and Lerp are each evaluated once, in that order, and passed straight to
		/// MathX.Slerp; this node does no clamping or NaN handling of its own.
		/// </summary>
		protected override color Compute(ExecutionContext context)
		{
			return MathX.Slerp(From.Evaluate(context), To.Evaluate(context), Lerp.Evaluate(context));
		}
	}

	[NodeName("Slerp", false)]
	[NodeCategory("Math/Interpolation")]
	[NodeOverload("Core.Math.MultiSlerp")]
	[FeatureUpgradeReplacement("ColorManagement", 0, "Color", "ColorX")]
	public class MultiSlerp_Color : ValueFunctionNode<ExecutionContext, color>
	{
		/// <summary>
		/// An ordered list of colors. Lerp indexes into it in steps of one entry, so 0 selects the
		/// first entry and Count-1 selects the last.
		/// </summary>
		public readonly ValueInputList<color> Operands = new ValueInputList<color>();
		public ValueArgument<float> Lerp;
		protected override color Compute(ExecutionContext context)
		{
			// An empty list returns the default color before Lerp is evaluated, so Lerp is never
			// read in that case.
			if (Operands.Count == 0)
			{
				return default(color);
			}
			float num = Lerp.Evaluate(context);
			// NaN fails both range tests below and would otherwise reach the integer cast, whose
			// result is unspecified for NaN, so it is returned as color.NaN instead.
			if (float.IsNaN(num))
			{
				return color.NaN;
			}
			// Values at or below zero return the first entry unchanged. With a single entry
			// Count-1 is 0, so every non-NaN Lerp returns that entry from this branch or the next
			// one.
			if (num <= 0f)
			{
				return Operands.Evaluate(0, context, default(color));
			}
			// Values at or past the last index return the last entry. For example, with 3 entries
			// a Lerp of 5 gives 5 >= 2, so entry 2 is returned.
			if (num >= (float)Operands.Count - 1f)
			{
				return Operands.Evaluate(Operands.Count - 1, context, default(color));
			}
			// Here 0 < num < Count-1, so truncation acts as floor and num2+1 is always a valid
			// index. For example, a Lerp of 1.25 with 3 entries gives num2 = 1 and a fraction of
			// 0.25, so entries 1 and 2 are slerped at 0.25.
			int num2 = (int)num;
			num -= (float)num2;
			color a = Operands.Evaluate(num2, context, default(color));
			color b = Operands.Evaluate(num2 + 1, context, default(color));
			return MathX.Slerp(a, b, num);
		}
	}

	[NodeName("SlerpWithMagnitude", false)]
	[NodeCategory("Math/Interpolation")]
	[NodeOverload("Core.Math.SlerpWithMagnitude")]
	[FeatureUpgradeReplacement("ColorManagement", 0, "Color", "ColorX")]
	public class SlerpWithMagnitude_Color : ValueFunctionNode<ExecutionContext, color>
	{
		public ValueArgument<color> From;
		public ValueArgument<color> To;
		public ValueArgument<float> Lerp;
		protected override color Compute(ExecutionContext context)
		{
			return MathX.SlerpWithMagnitude(From.Evaluate(context), To.Evaluate(context), Lerp.Evaluate(context));
		}
	}

	[NodeName("SlerpWithMagnitude", false)]
	[NodeCategory("Math/Interpolation")]
	[NodeOverload("Core.Math.MultiSlerpWithMagnitude")]
	[FeatureUpgradeReplacement("ColorManagement", 0, "Color", "ColorX")]
	public class MultiSlerpWithMagnitude_Color : ValueFunctionNode<ExecutionContext, color>
	{
		public readonly ValueInputList<color> Operands = new ValueInputList<color>();
		public ValueArgument<float> Lerp;
		/// <summary>
		/// The empty, NaN and range handling and the index and fraction split match
		/// MultiSlerp_Color. Only the final call differs, going to MathX.SlerpWithMagnitude.
		/// </summary>
		protected override color Compute(ExecutionContext context)
		{
			if (Operands.Count == 0)
			{
				return default(color);
			}
			float num = Lerp.Evaluate(context);
			if (float.IsNaN(num))
			{
				return color.NaN;
			}
			if (num <= 0f)
			{
				return Operands.Evaluate(0, context, default(color));
			}
			if (num >= (float)Operands.Count - 1f)
			{
				return Operands.Evaluate(Operands.Count - 1, context, default(color));
			}
			int num2 = (int)num;
			num -= (float)num2;
			color a = Operands.Evaluate(num2, context, default(color));
			color b = Operands.Evaluate(num2 + 1, context, default(color));
			return MathX.SlerpWithMagnitude(a, b, num);
		}
	}

	[NodeName("n√x", false)]
	[NodeOverload("Core.Math.NthRoot")]
	[NodeCategory("Math")]
	[FeatureUpgradeReplacement("ColorManagement", 0, "Color", "ColorX")]
	public class NthRoot_Color : ValueFunctionNode<ExecutionContext, color>
	{
		public ValueArgument<color> Value;
		public ValueArgument<float> N;
		/// <summary>
		/// Computes the Nth root as Value raised to 1/N. N = 2 gives the power 0.5, and N = 4 gives
		/// 0.25. N = 0 makes 1f / 0f, which in float arithmetic is positive infinity and not an
		/// exception, so that exponent is passed to MathX.Pow.
		/// </summary>
		protected override color Compute(ExecutionContext context)
		{
			return MathX.Pow(Value.Evaluate(context), 1f / N.Evaluate(context));
		}
	}

	[NodeName("Avg", false)]
	[NodeCategory("Math")]
	[NodeOverload("Core.Math.Avg")]
	[FeatureUpgradeReplacement("ColorManagement", 0, "Color", "ColorX")]
	public class Avg_Color : ValueFunctionNode<ExecutionContext, color>
	{
		public ValueArgument<color> A;
		public ValueArgument<color> B;
		protected override color Compute(ExecutionContext context)
		{
			// Both inputs are evaluated, A before B, and passed to MathX.Average.
			return MathX.Average(A.Evaluate(context), B.Evaluate(context));
		}
	}

	[NodeName("Avg", false)]
	[NodeCategory("Math")]
	[NodeOverload("Core.Math.AvgMulti")]
	[FeatureUpgradeReplacement("ColorManagement", 0, "Color", "ColorX")]
	public class AvgMulti_Color : ValueFunctionNode<ExecutionContext, color>
	{
		/// <summary>
		/// These operands are read by index through ReadValue, not through Evaluate as in the input
		/// lists of the slerp nodes.
		/// </summary>
		public readonly ValueArgumentList<color> Operands = new ValueArgumentList<color>();

		protected override color Compute(ExecutionContext context)
		{
			// The running sum starts at the default color. With no operands it is returned as-is,
			// which also keeps the division below from dividing by a zero count.
			color num = default(color);
			if (Operands.Count == 0)
			{
				return num;
			}
			for (int i = 0; i < Operands.Count; i++)
			{
				num += Operands.ReadValue(i, context);
			}
			// The sum of every operand is divided by the count as a float. For example, three
			// operands are added together and then divided by 3f.
			return num / (float)Operands.Count;
		}
	}

	[NodeName("Repeat 01", false)]
	[NodeCategory("Math")]
	[NodeOverload("Core.Math.Repeat01")]
	[FeatureUpgradeReplacement("ColorManagement", 0, "Color", "ColorX")]
	public class Repeat01_Color : ValueFunctionNode<ExecutionContext, color>
	{
		public ValueArgument<color> Value;
		protected override color Compute(ExecutionContext context)
		{
			// Passes 1f as the length argument of MathX.Repeat.
			return MathX.Repeat(Value.Evaluate(context), 1f);
		}
	}

	[NodeName("Sin", false)]
	[NodeCategory("Math/Trigonometry")]
	[NodeOverload("Core.Math.Sin")]
	public class Sin_ColorX : ValueFunctionNode<ExecutionContext, colorX>
	{
		public ValueArgument<colorX> N;
		/// <summary>
		/// Like the other single-input colorX nodes below, N is evaluated once and its value goes
		/// directly to the matching MathX function.
		/// </summary>
		protected override colorX Compute(ExecutionContext context)
		{
			return MathX.Sin(N.Evaluate(context));
		}
	}

	[NodeName("Cos", false)]
	[NodeCategory("Math/Trigonometry")]
	[NodeOverload("Core.Math.Cos")]
	public class Cos_ColorX : ValueFunctionNode<ExecutionContext, colorX>
	{
		public ValueArgument<colorX> N;
		protected override colorX Compute(ExecutionContext context)
		{
			return MathX.Cos(N.Evaluate(context));
		}
	}

	[NodeName("Tan", false)]
	[NodeCategory("Math/Trigonometry")]
	[NodeOverload("Core.Math.Tan")]
	public class Tan_ColorX : ValueFunctionNode<ExecutionContext, colorX>
	{
		public ValueArgument<colorX> N;
		protected override colorX Compute(ExecutionContext context)
		{
			return MathX.Tan(N.Evaluate(context));
		}
	}

	[NodeName("Sin<sup>-1", false)]
	[NodeCategory("Math/Trigonometry")]
	[NodeOverload("Core.Math.Asin")]
	public class Asin_ColorX : ValueFunctionNode<ExecutionContext, colorX>
	{
		public ValueArgument<colorX> N;
		protected override colorX Compute(ExecutionContext context)
		{
			return MathX.Asin(N.Evaluate(context));
		}
	}

	[NodeName("Cos<sup>-1", false)]
	[NodeCategory("Math/Trigonometry")]
	[NodeOverload("Core.Math.Acos")]
	public class Acos_ColorX : ValueFunctionNode<ExecutionContext, colorX>
	{
		public ValueArgument<colorX> N;
		protected override colorX Compute(ExecutionContext context)
		{
			return MathX.Acos(N.Evaluate(context));
		}
	}

	[NodeName("Tan<sup>-1", false)]
	[NodeCategory("Math/Trigonometry")]
	[NodeOverload("Core.Math.Atan")]
	public class Atan_ColorX : ValueFunctionNode<ExecutionContext, colorX>
	{
		public ValueArgument<colorX> N;
		protected override colorX Compute(ExecutionContext context)
		{
			return MathX.Atan(N.Evaluate(context));
		}
	}

	[NodeName("√n", false)]
	[NodeCategory("Math")]
	[NodeOverload("Core.Math.Sqrt")]
	public class Sqrt_ColorX : ValueFunctionNode<ExecutionContext, colorX>
	{
		public ValueArgument<colorX> N;
		protected override colorX Compute(ExecutionContext context)
		{
			return MathX.Sqrt(N.Evaluate(context));
		}
	}

	[NodeName("e<sup>n", false)]
	[NodeCategory("Math")]
	[NodeOverload("Core.Math.Exp")]
	public class Exp_ColorX : ValueFunctionNode<ExecutionContext, colorX>
	{
		public ValueArgument<colorX> N;
		protected override colorX Compute(ExecutionContext context)
		{
			return MathX.Exp(N.Evaluate(context));
		}
	}

	[NodeName("Log<sub>e", false)]
	[NodeCategory("Math")]
	[NodeOverload("Core.Math.Log")]
	public class Log_ColorX : ValueFunctionNode<ExecutionContext, colorX>
	{
		public ValueArgument<colorX> N;
		protected override colorX Compute(ExecutionContext context)
		{
			return MathX.Log(N.Evaluate(context));
		}
	}

	[NodeName("Log<sub>e10", false)]
	[NodeCategory("Math")]
	[NodeOverload("Core.Math.Log10")]
	public class Log10_ColorX : ValueFunctionNode<ExecutionContext, colorX>
	{
		public ValueArgument<colorX> N;
		protected override colorX Compute(ExecutionContext context)
		{
			return MathX.Log10(N.Evaluate(context));
		}
	}

	[NodeName("Clamp01", false)]
	[NodeCategory("Math")]
	[NodeOverload("Core.Math.Clamp01")]
	public class Clamp01_ColorX : ValueFunctionNode<ExecutionContext, colorX>
	{
		public ValueArgument<colorX> N;
		protected override colorX Compute(ExecutionContext context)
		{
			return MathX.Clamp01(N.Evaluate(context));
		}
	}

	[NodeName("Round", false)]
	[NodeCategory("Math")]
	[NodeOverload("Core.Math.Round")]
	public class Round_ColorX : ValueFunctionNode<ExecutionContext, colorX>
	{
		public ValueArgument<colorX> N;
		protected override colorX Compute(ExecutionContext context)
		{
			return MathX.Round(N.Evaluate(context));
		}
	}

	[NodeName("Ceil", false)]
	[NodeCategory("Math")]
	[NodeOverload("Core.Math.Ceil")]
	public class Ceil_ColorX : ValueFunctionNode<ExecutionContext, colorX>
	{
		public ValueArgument<colorX> N;
		protected override colorX Compute(ExecutionContext context)
		{
			return MathX.Ceil(N.Evaluate(context));
		}
	}

	[NodeName("Floor", false)]
	[NodeCategory("Math")]
	[NodeOverload("Core.Math.Floor")]
	public class Floor_ColorX : ValueFunctionNode<ExecutionContext, colorX>
	{
		public ValueArgument<colorX> N;
		protected override colorX Compute(ExecutionContext context)
		{
			return MathX.Floor(N.Evaluate(context));
		}
	}

	[NodeName("Sign", false)]
	[NodeCategory("Math")]
	[NodeOverload("Core.Math.Sign")]
	public class Sign_ColorX : ValueFunctionNode<ExecutionContext, colorX>
	{
		public ValueArgument<colorX> N;
		protected override colorX Compute(ExecutionContext context)
		{
			// FilterNaN runs before Sign, so the evaluated value passes through MathX's NaN filter
			// before its sign is taken.
			return MathX.Sign(MathX.FilterNaN(N.Evaluate(context)));
		}
	}

	[NodeName("Atan2", false)]
	[NodeCategory("Math/Trigonometry")]
	[NodeOverload("Core.Math.Atan2")]
	public class Atan2_ColorX : ValueFunctionNode<ExecutionContext, colorX>
	{
		public ValueArgument<colorX> Y;
		public ValueArgument<colorX> X;
		protected override colorX Compute(ExecutionContext context)
		{
			// The arguments are passed in the order Y, then X, which is the usual order for
			// atan2(y, x).
			return MathX.Atan2(Y.Evaluate(context), X.Evaluate(context));
		}
	}

	/// <summary>
	/// A mixed overload that pairs a colorX Y with a plain float X. Unlike Atan2_ColorX, it carries
	/// no NodeName attribute.
	/// </summary>
	[NodeCategory("Math/Trigonometry")]
	[NodeOverload("Core.Math.Atan2")]
	public class Atan2_ColorX_Float : ValueFunctionNode<ExecutionContext, colorX>
	{
		public ValueArgument<colorX> Y;
		public ValueArgument<float> X;
		protected override colorX Compute(ExecutionContext context)
		{
			return MathX.Atan2(Y.Evaluate(context), X.Evaluate(context));
		}
	}

	/// <summary>
	/// The reverse mixed overload, pairing a float Y with a colorX X. It keeps the same Y-then-X
	/// argument order as the other Atan2 nodes.
	/// </summary>
	[NodeCategory("Math/Trigonometry")]
	[NodeOverload("Core.Math.Atan2")]
	public class Atan2_Float_ColorX : ValueFunctionNode<ExecutionContext, colorX>
	{
		public ValueArgument<float> Y;
		public ValueArgument<colorX> X;
		protected override colorX Compute(ExecutionContext context)
		{
			return MathX.Atan2(Y.Evaluate(context), X.Evaluate(context));
		}
	}
}
