/*
 * Six trigonometric nodes over float2: three direct (sin, cos, tan) and three inverse (asin, acos,
 * atan). Each reads its single input N from the context and passes it by readonly reference to the
 * matching MathX function, returning that function's float2 result. None of them keeps state. They
 * sit under the Math/Trigonometry category rather than plain Math.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using System;
namespace ProtoFlux.Runtimes.Execution.Nodes.Math
{
	[NodeName("Sin", false)]
	[NodeCategory("Math/Trigonometry")]
	[NodeOverload("Core.Math.Sin")]
	public class Sin_Float2 : ValueFunctionNode<ExecutionContext, float2>
	{
		public ValueArgument<float2> N;

		protected override float2 Compute(ExecutionContext context)
		{
			float2 n = N.ReadValue(context);
			// The node adds no clamping or unit conversion; N reaches MathX.Sin as read.
			return MathX.Sin(in n);
		}
	}
	[NodeName("Cos", false)]
	[NodeCategory("Math/Trigonometry")]
	[NodeOverload("Core.Math.Cos")]
	public class Cos_Float2 : ValueFunctionNode<ExecutionContext, float2>
	{
		public ValueArgument<float2> N;

		protected override float2 Compute(ExecutionContext context)
		{
			float2 n = N.ReadValue(context);
			return MathX.Cos(in n);
		}
	}
	[NodeName("Tan", false)]
	[NodeCategory("Math/Trigonometry")]
	[NodeOverload("Core.Math.Tan")]
	public class Tan_Float2 : ValueFunctionNode<ExecutionContext, float2>
	{
		public ValueArgument<float2> N;

		protected override float2 Compute(ExecutionContext context)
		{
			float2 n = N.ReadValue(context);
			return MathX.Tan(in n);
		}
	}
	/// <summary>
	/// The display name includes a superscript tag around -1, while the overload key is plain
	/// Core.Math.Asin.
	/// </summary>
	[NodeName("Sin<sup>-1", false)]
	[NodeCategory("Math/Trigonometry")]
	[NodeOverload("Core.Math.Asin")]
	public class Asin_Float2 : ValueFunctionNode<ExecutionContext, float2>
	{
		public ValueArgument<float2> N;

		protected override float2 Compute(ExecutionContext context)
		{
			float2 n = N.ReadValue(context);
			// No range check is applied before Asin, so out-of-range components reach MathX.Asin
			// unchanged.
			return MathX.Asin(in n);
		}
	}
	[NodeName("Cos<sup>-1", false)]
	[NodeCategory("Math/Trigonometry")]
	[NodeOverload("Core.Math.Acos")]
	public class Acos_Float2 : ValueFunctionNode<ExecutionContext, float2>
	{
		public ValueArgument<float2> N;

		protected override float2 Compute(ExecutionContext context)
		{
			float2 n = N.ReadValue(context);
			return MathX.Acos(in n);
		}
	}
	[NodeName("Tan<sup>-1", false)]
	[NodeCategory("Math/Trigonometry")]
	[NodeOverload("Core.Math.Atan")]
	public class Atan_Float2 : ValueFunctionNode<ExecutionContext, float2>
	{
		public ValueArgument<float2> N;

		protected override float2 Compute(ExecutionContext context)
		{
			float2 n = N.ReadValue(context);
			return MathX.Atan(in n);
		}
	}
}
