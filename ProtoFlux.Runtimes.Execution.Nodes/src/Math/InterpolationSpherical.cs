/*
 * Spherical interpolation nodes for double4 that forward to MathX.Slerp or
 * MathX.SlerpWithMagnitude. The multi node walks a list of values. Outside 0 to Count - 1 it
 * clamps to the first or last value, and otherwise it slerps between the pair at Lerp's integer
 * part by its fraction.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math
{
	[NodeName("Slerp", false)]
	[NodeCategory("Math/Interpolation")]
	[NodeOverload("Core.Math.Slerp")]
	public class Slerp_Double4 : ValueFunctionNode<ExecutionContext, double4>
	{
		public ValueArgument<double4> From;

		public ValueArgument<double4> To;

		public ValueArgument<float> Lerp;

		protected override double4 Compute(ExecutionContext context)
		{
			double4 from = From.Evaluate(context);
			// The target is held in a local because MathX.Slerp takes it by ref, and a ref
			// argument must be a variable rather than the result of a call.
			double4 to = To.Evaluate(context);
			return MathX.Slerp(from, ref to, Lerp.Evaluate(context));
		}
	}

	[NodeName("Slerp", false)]
	[NodeCategory("Math/Interpolation")]
	[NodeOverload("Core.Math.MultiSlerp")]
	public class MultiSlerp_Double4 : ValueFunctionNode<ExecutionContext, double4>
	{
		public readonly ValueInputList<double4> Operands = new ValueInputList<double4>();

		public ValueArgument<float> Lerp;

		protected override double4 Compute(ExecutionContext context)
		{
			// Empty input gives zero, and a NaN lerp gives NaN, both before any operand is read.
			if (Operands.Count == 0)
			{
				return default(double4);
			}
			float num = Lerp.Evaluate(context);
			if (float.IsNaN(num))
			{
				return double4.NaN;
			}
			if (num <= 0f)
			{
				return Operands.Evaluate(0, context, default(double4));
			}
			if (num >= (float)(Operands.Count - 1))
			{
				return Operands.Evaluate(Operands.Count - 1, context, default(double4));
			}
			int num2 = (int)num;
			num -= (float)num2;
			double4 from = Operands.Evaluate(num2, context, default(double4));
			double4 to = Operands.Evaluate(num2 + 1, context, default(double4));
			return MathX.Slerp(from, ref to, num);
		}
	}

	[NodeName("SlerpWithMagnitude", false)]
	[NodeCategory("Math/Interpolation")]
	[NodeOverload("Core.Math.SlerpWithMagnitude")]
	public class SlerpWithMagnitude_Double4 : ValueFunctionNode<ExecutionContext, double4>
	{
		public ValueArgument<double4> From;

		public ValueArgument<double4> To;

		public ValueArgument<float> Lerp;

		protected override double4 Compute(ExecutionContext context)
		{
			// Both endpoints are passed by ref here, so each one needs a local.
			double4 from = From.Evaluate(context);
			double4 to = To.Evaluate(context);
			return MathX.SlerpWithMagnitude(ref from, ref to, Lerp.Evaluate(context));
		}
	}
}
