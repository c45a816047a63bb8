/*
 * Inverse Lerp node for double4. It reads From, To and Value into locals, which is required
 * because MathX.InverseLerp takes all three by ref, and it returns that call's double4 result.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math
{
	[NodeCategory("Math/Interpolation")]
	[NodeName("Inverse Lerp", false)]
	[NodeOverload("Core.Math.InverseLerp")]
	public class InverseLerp_Double4 : ValueFunctionNode<ExecutionContext, double4>
	{
		public ValueArgument<double4> From;

		public ValueArgument<double4> To;

		public ValueArgument<double4> Value;

		protected override double4 Compute(ExecutionContext context)
		{
			double4 from = From.Evaluate(context);
			double4 to = To.Evaluate(context);
			double4 value = Value.Evaluate(context);
			return MathX.InverseLerp(ref from, ref to, ref value);
		}
	}
}
