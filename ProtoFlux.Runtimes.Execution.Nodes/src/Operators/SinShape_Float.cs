/*
 * This node reads its single float input on each evaluation, passes it to MathX.SinShape and
 * returns the shaped value, keeping no state between calls.
 */
using Elements.Core;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators
{
	[NodeCategory("Math/Shaping")]
	[NodeName("Sin Shape", false)]
	[NodeOverload("Core.Math.Shaping.SinShape")]
	public class SinShape_Float : ValueFunctionNode<ExecutionContext, float>
	{
		public ValueArgument<float> Value;

		protected override float Compute(ExecutionContext context)
		{
			return MathX.SinShape(Value.ReadValue(context));
		}
	}
}
