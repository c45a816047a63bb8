/*
 * This node reads its single float input on each evaluation, returns MathX.SmoothStep of that
 * value and holds no state between evaluations, so the same input gives the same output.
 */
using Elements.Core;
using ProtoFlux.Core;
using System;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators
{
	[NodeCategory("Math/Shaping")]
	[NodeName("Smooth Step", false)]
	[NodeOverload("Core.Math.Shaping.SmoothStep")]
	public class SmoothStep_Float : ValueFunctionNode<ExecutionContext, float>
	{
		public ValueArgument<float> Value;

		protected override float Compute(ExecutionContext context)
		{
			return MathX.SmoothStep(Value.ReadValue(context));
		}
	}
}
