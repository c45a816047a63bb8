/*
 * Cubic interpolation over a list of tangent points: the integer part of Lerp chooses a segment
 * and the fraction blends within it. Only the colour is returned, so out-of-range parameters
 * return the end points' values and ignore their tangents.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math
{
	[NodeName("Cubic Lerp")]
	[NodeCategory("Math/Interpolation")]
	[NodeOverload("Core.Math.MultiCubicLerp")]
	public class MultiCubicLerp_ColorX : ValueFunctionNode<ExecutionContext, colorX>
	{
		public readonly ValueInputList<TangentPointColorX> Operands = new ValueInputList<TangentPointColorX>();

		public ValueArgument<float> Lerp;

		protected override colorX Compute(ExecutionContext context)
		{
			if (Operands.Count == 0)
			{
				return default(colorX);
			}
			// Index 0 is Lerp. A NaN is caught before the comparisons, both of which it would
			// fail.
			float a = ExecutionContextExtensions.ReadValue<float>(0, context);
			if (float.IsNaN(a))
			{
				return colorX.NaN;
			}
			if (a <= 0f)
			{
				return Operands.Evaluate(0, context).value;
			}
			if (a >= (float)(Operands.Count - 1))
			{
				return Operands.Evaluate(Operands.Count - 1, context).value;
			}
			// With 3 operands and Lerp 1.75, num is 1 and a is 0.75, blending operands 1 and 2.
			int num = (int)a;
			a -= (float)num;
			TangentPointColorX tangentPointColorX = Operands.Evaluate(num, context);
			TangentPointColorX tangentPointColorX2 = Operands.Evaluate(num + 1, context);
			return MathX.CubicLerp(in tangentPointColorX.value, in tangentPointColorX.tangent, in tangentPointColorX2.value, in tangentPointColorX2.tangent, a);
		}
	}
}
