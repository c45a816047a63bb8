/*
 * Slerps along a list of colours: the integer part of Lerp selects neighbouring entries and the
 * fraction is passed to MathX.Slerp. An empty list yields default and NaN yields colorX.NaN.
 * Parameters outside 0 to Count - 1 clamp to the first or last colour.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math
{
	[NodeName("Slerp")]
	[NodeCategory("Math/Interpolation")]
	[NodeOverload("Core.Math.MultiSlerp")]
	public class MultiSlerp_ColorX : ValueFunctionNode<ExecutionContext, colorX>
	{
		public readonly ValueInputList<colorX> Operands = new ValueInputList<colorX>();

		public ValueArgument<float> Lerp;

		protected override colorX Compute(ExecutionContext context)
		{
			if (Operands.Count == 0)
			{
				return default(colorX);
			}
			float num = ExecutionContextExtensions.ReadValue<float>(0, context);
			if (float.IsNaN(num))
			{
				return colorX.NaN;
			}
			if (num <= 0f)
			{
				// Unlike the other list nodes here, each Evaluate call passes default(colorX) as
				// an extra argument.
				return Operands.Evaluate(0, context, default(colorX));
			}
			if (num >= (float)(Operands.Count - 1))
			{
				return Operands.Evaluate(Operands.Count - 1, context, default(colorX));
			}
			// For example, Lerp 0.5 with 2 operands gives num2 = 0 and num = 0.5, the midpoint of
			// the first pair.
			int num2 = (int)num;
			num -= (float)num2;
			colorX from = Operands.Evaluate(num2, context, default(colorX));
			colorX to = Operands.Evaluate(num2 + 1, context, default(colorX));
			return MathX.Slerp(in from, in to, num);
		}
	}
}
