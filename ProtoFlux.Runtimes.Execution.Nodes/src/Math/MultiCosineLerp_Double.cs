/*
 * Node that cosine-blends between neighbouring values in an ordered list. The integer part of Lerp
 * chooses the pair and its fraction the position between them, while an out-of-range Lerp returns
 * the first or last value.
 */
using Elements.Core;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math;

[NodeName("Cosine Lerp", false)]
[NodeCategory("Math/Interpolation")]
[NodeOverload("Core.Math.MultiCosineLerp")]
public class MultiCosineLerp_Double : ValueFunctionNode<ExecutionContext, double>
{
	public readonly ValueInputList<double> Operands;

	public ValueArgument<float> Lerp;

	public MultiCosineLerp_Double()
	{
		Operands = new ValueInputList<double>();
	}

	protected override double Compute(ExecutionContext context)
	{
		if (Operands.Count == 0)
		{
			return 0.0;
		}
		float lerp = Lerp.Evaluate(context);
		if (float.IsNaN(lerp))
		{
			return double.NaN;
		}
		if (lerp <= 0f)
		{
			return Operands.Evaluate(0, context);
		}
		if (lerp >= (float)(Operands.Count - 1))
		{
			return Operands.Evaluate(Operands.Count - 1, context);
		}
		// For example, values 0, 10, 30 with Lerp 1.5 give num 1, t 0.5 and weight 0.5, for a
		// result of 20.
		int num = (int)lerp;
		lerp -= (float)num;
		float num2 = (1f - MathX.Cos(lerp * 3.1415927f)) / 2f;
		return Operands.Evaluate(num, context) * (double)(1f - num2) + Operands.Evaluate(num + 1, context) * (double)num2;
	}
}
