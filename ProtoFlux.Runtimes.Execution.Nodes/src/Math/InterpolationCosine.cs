/*
 * Cosine interpolation nodes for double4. One blends A to B by Lerp through MathX.CosineLerp. The
 * other blends along a list of values, where Lerp's integer part selects the adjacent pair and its
 * fraction is the blend within that pair.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math
{
	[NodeName("Cosine Lerp", false)]
	[NodeCategory("Math/Interpolation")]
	[NodeOverload("Core.Math.CosineLerp")]
	public partial class CosineLerp_Double4 : ValueFunctionNode<ExecutionContext, double4>
	{
		public ValueArgument<double4> A;

		public ValueArgument<double4> B;

		public ValueArgument<float> Lerp;

		protected override double4 Compute(ExecutionContext context) => MathX.CosineLerp(A.ReadValue(context), B.ReadValue(context), Lerp.ReadValue(context));
	}
	[NodeName("Cosine Lerp", false)]
	[NodeCategory("Math/Interpolation")]
	[NodeOverload("Core.Math.MultiCosineLerp")]
	public partial class MultiCosineLerp_Double4 : ValueFunctionNode<ExecutionContext, double4>
	{
		public readonly ValueInputList<double4> Operands = new ValueInputList<double4>();

		public ValueArgument<float> Lerp;

		protected override double4 Compute(ExecutionContext context)
		{
			// An empty list returns zero. A NaN lerp returns NaN before the range checks, since
			// NaN would fail them.
			if (Operands.Count == 0)
			{
				return default(double4);
			}
			float lerp = Lerp.ReadValue(context);
			if (float.IsNaN(lerp))
			{
				return double4.NaN;
			}
			// Values outside 0 to Count - 1 clamp to the first or last operand and are not
			// interpolated.
			if (lerp <= 0f)
			{
				return Operands.Evaluate(0, context);
			}
			if (lerp >= (float)(Operands.Count - 1))
			{
				return Operands.Evaluate(Operands.Count - 1, context);
			}
			// Lerp 1.5 over three values blends operands 1 and 2 at 0.5.
			int num = (int)lerp;
			lerp -= (float)num;
			return MathX.CosineLerp(Operands.Evaluate(num, context), Operands.Evaluate(num + 1, context), lerp);
		}
	}
}
