/*
 * Cosine-eased interpolation along a list of colours: the integer part of Lerp picks the adjacent
 * pair and the fraction drives the blend. An empty list gives default and NaN gives colorX.NaN.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math
{
	[NodeName("Cosine Lerp")]
	[NodeCategory("Math/Interpolation")]
	[NodeOverload("Core.Math.MultiCosineLerp")]
	public class MultiCosineLerp_ColorX : ValueFunctionNode<ExecutionContext, colorX>
	{
		public readonly ValueInputList<colorX> Operands = new ValueInputList<colorX>();

		public ValueArgument<float> Lerp;

		protected override colorX Compute(ExecutionContext context)
		{
			if (Operands.Count == 0)
			{
				return default(colorX);
			}
			float lerp = Lerp.ReadValue(context);
			if (float.IsNaN(lerp))
			{
				return colorX.NaN;
			}
			if (lerp <= 0f)
			{
				return Operands.Evaluate(0, context);
			}
			// Clamps to the last colour at or beyond Count - 1.
			if (lerp >= (float)(Operands.Count - 1))
			{
				return Operands.Evaluate(Operands.Count - 1, context);
			}
			int num = (int)lerp;
			lerp -= (float)num;
			// Same easing as the two-colour node; for example, a fraction of 0.25 gives (1 -
			// cos(π/4)) / 2 ≈ 0.146.
			float num2 = (1f - MathX.Cos(lerp * 3.1415927f)) / 2f;
			return Operands.Evaluate(num, context) * (1f - num2) + Operands.Evaluate(num + 1, context) * num2;
		}
	}
}
