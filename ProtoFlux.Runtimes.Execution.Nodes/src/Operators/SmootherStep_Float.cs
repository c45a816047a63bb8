/*
 * This node reads its single float input on each evaluation, returns MathX.SmootherStep of that
 * value and keeps no state, so the output depends only on the current input.
 */
using Elements.Core;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators
{
	[NodeCategory("Math/Shaping")]
	[NodeName("Smoother Step", false)]
	[NodeOverload("Core.Math.Shaping.SmootherStep")]
	public class SmootherStep_Float : ValueFunctionNode<ExecutionContext, float>
	{
		public ValueArgument<float> Value;

		protected override float Compute(ExecutionContext context)
		{
			return MathX.SmootherStep(Value.ReadValue(context));
		}
	}
}
