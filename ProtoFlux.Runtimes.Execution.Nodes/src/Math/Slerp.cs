/*
 * Provides float2 nodes built on MathX.Slerp and MathX.SlerpWithMagnitude, each in a two-endpoint
 * form and a multi-point form. The multi-point nodes treat Lerp as a position along the operand
 * list. The integer part picks a segment, and the fraction drives the MathX call between that
 * operand and the next.
 */
using Elements.Core;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math;

[NodeCategory("Math/Interpolation")]
[NodeOverload("Core.Math.Slerp"), NodeName("Slerp", false)]
public class Slerp_Float2 : ValueFunctionNode<ExecutionContext, float2>
{
	public ValueArgument<float2> From;
	public ValueArgument<float2> To;
	public ValueArgument<float> Lerp;

	protected override float2 Compute(ExecutionContext context)
	{
		float2 from = From.ReadValue(context);
		float2 to = To.ReadValue(context);
		return MathX.Slerp(from, ref to, Lerp.ReadValue(context));
	}
}

[NodeCategory("Math/Interpolation")]
[NodeOverload("Core.Math.MultiSlerp"), NodeName("Slerp", false)]
public class MultiSlerp_Float2 : ValueFunctionNode<ExecutionContext, float2>
{
	public readonly ValueInputList<float2> Operands = new();
	public ValueArgument<float> Lerp;

	protected override float2 Compute(ExecutionContext context)
	{
		// An empty list yields the default float2 before Lerp is read.
		if (Operands.Count == 0) return default;
		float lerp = Lerp.ReadValue(context);
		// NaN must be caught here, because both range checks below are false for NaN and casting
		// it to int gives no usable index.
		if (float.IsNaN(lerp)) return float2.NaN;
		if (lerp <= 0) return Operands.Evaluate(0, context, default);
		// Values at or past either end return the end operand itself. With one operand, Count - 1
		// is 0, so any non-NaN Lerp returns that operand.
		if (lerp >= Operands.Count - 1) return Operands.Evaluate(Operands.Count - 1, context, default);

		var idx = (int)lerp;
		// Example: with four operands and Lerp 1.25, idx is 1, and the remaining 0.25 blends
		// operand 1 toward operand 2.
		lerp -= idx;
		var from = Operands.Evaluate(idx, context, default);
		var to = Operands.Evaluate(idx + 1, context, default);
		return MathX.Slerp(from, ref to, lerp);
	}
}

[NodeCategory("Math/Interpolation")]
[NodeOverload("Core.Math.SlerpWithMagnitude"), NodeName("SlerpWithMagnitude", false)]
public class SlerpWithMagnitude_Float2 : ValueFunctionNode<ExecutionContext, float2>
{
	public ValueArgument<float2> From;
	public ValueArgument<float2> To;
	public ValueArgument<float> Lerp;

	protected override float2 Compute(ExecutionContext context)
	{
		float2 from = From.ReadValue(context);
		float2 to = To.ReadValue(context);
		return MathX.SlerpWithMagnitude(ref from, ref to, Lerp.ReadValue(context));
	}
}

[NodeCategory("Math/Interpolation")]
[NodeOverload("Core.Math.MultiSlerpWithMagnitude"), NodeName("SlerpWithMagnitude", false)]
public class MultiSlerpWithMagnitude_Float2 : ValueFunctionNode<ExecutionContext, float2>
{
	public readonly ValueInputList<float2> Operands = new();
	public ValueArgument<float> Lerp;

	protected override float2 Compute(ExecutionContext context)
	{
		if (Operands.Count == 0) return default;
		float lerp = Lerp.ReadValue(context);
		if (float.IsNaN(lerp)) return float2.NaN;
		if (lerp <= 0) return Operands.Evaluate(0, context, default);
		// Uses the same clamping and segment choice as MultiSlerp_Float2 and differs only in the
		// MathX function applied.
		if (lerp >= Operands.Count - 1) return Operands.Evaluate(Operands.Count - 1, context, default);

		var idx = (int)lerp;
		lerp -= idx;
		var from = Operands.Evaluate(idx, context, default);
		var to = Operands.Evaluate(idx + 1, context, default);
		return MathX.SlerpWithMagnitude(ref from, ref to, lerp);
	}
}
