/*
 * Node that applies the floatQ * float3 operator to A and B and returns a float3.
 */
using System.Runtime.CompilerServices;
using Elements.Core;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators
{
	[NodeCategory("Operators")]
	[NodeName("×", true)]
	[NodeOverload("Core.Operators.Mul")]
	public class Mul_FloatQ_Float3 : ValueFunctionNode<ExecutionContext, float3>
	{
		public ValueArgument<floatQ> A;
		public ValueArgument<float3> B;

		/// <summary>
		/// The identity quaternion leaves B unrotated, so with this default the output equals B.
		/// </summary>
		public static floatQ ADefault => floatQ.Identity;

		protected override float3 Compute(ExecutionContext context)
		{
			return A.Evaluate(context) * B.Evaluate(context);
		}
	}
}
