/*
 * Spherical interpolation nodes for float3 vectors, in plain Slerp and SlerpWithMagnitude
 * variants. The two-input nodes blend From toward To by Lerp. The list nodes treat Lerp as a
 * position along Operands. Its integer part picks a neighbouring pair and its fraction blends
 * within that pair. Positions at or beyond either end return that end's operand unblended. Each
 * single and list pair shares a display name but has its own overload key.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math;

[NodeCategory("Math/Interpolation")]
[NodeName("Slerp", false)]
[NodeOverloadAttribute("Core.Math.Slerp")]
public class Slerp_Float3 : ValueFunctionNode<ExecutionContext, float3>
{
	public ValueArgument<float3> From;

	public ValueArgument<float3> To;

	public ValueArgument<float> Lerp;

	protected override float3 Compute(ExecutionContext context)
	{
		float3 value = ExecutionContextExtensions.ReadValue<float3>(0, context);
		// This is held in a local because Slerp takes it by ref, which needs a variable.
		float3 vectorTo = ExecutionContextExtensions.ReadValue<float3>(1, context);
		return value.Slerp(ref vectorTo, ExecutionContextExtensions.ReadValue<float>(2, context));
	}
}

[NodeCategory("Math/Interpolation")]
[NodeName("Slerp", false)]
[NodeOverloadAttribute("Core.Math.MultiSlerp")]
public class MultiSlerp_Float3 : ValueFunctionNode<ExecutionContext, float3>
{
	public readonly ValueInputList<float3> Operands;

	public ValueArgument<float> Lerp;

	protected override float3 Compute(ExecutionContext context)
	{
		// An empty list returns a zero vector before Lerp is even read.
		if (Operands.Count == 0)
		{
			return default(float3);
		}

		float l = ExecutionContextExtensions.ReadValue<float>(0, context);
		if (float.IsNaN(l))
		{
			return float3.NaN;
		}

		if (l <= 0f)
		{
			return Operands.Evaluate(0, context, default(float3));
		}
		// With three operands, any Lerp of 2 or more returns operand 2, and only that operand is
		// evaluated.
		if (l >= (float)(Operands.Count - 1))
		{
			return Operands.Evaluate(Operands.Count - 1, context, default(float3));
		}

		// Here l is above 0, so the cast truncates like floor. For example, Lerp 1.5 blends
		// operands 1 and 2 at 0.5.
		int num = (int)l;
		l -= (float)num;
		float3 value = Operands.Evaluate(num, context, default(float3));
		float3 vectorTo = Operands.Evaluate(num + 1, context, default(float3));
		return value.Slerp(ref vectorTo, l);
	}

	public MultiSlerp_Float3()
	{
		Operands = new ValueInputList<float3>();
	}
}

[NodeCategory("Math/Interpolation")]
[NodeName("SlerpWithMagnitude", false)]
[NodeOverloadAttribute("Core.Math.SlerpWithMagnitude")]
public class SlerpWithMagnitude_Float3 : ValueFunctionNode<ExecutionContext, float3>
{
	public ValueArgument<float3> From;

	public ValueArgument<float3> To;

	public ValueArgument<float> Lerp;

	protected override float3 Compute(ExecutionContext context)
	{
		float3 vectorFrom = ExecutionContextExtensions.ReadValue<float3>(0, context);
		float3 vectorTo = ExecutionContextExtensions.ReadValue<float3>(1, context);
		return vectorFrom.SlerpWithMagnitude(ref vectorTo, ExecutionContextExtensions.ReadValue<float>(2, context));
	}
}

[NodeCategory("Math/Interpolation")]
[NodeName("SlerpWithMagnitude", false)]
[NodeOverloadAttribute("Core.Math.MultiSlerpWithMagnitude")]
public class MultiSlerpWithMagnitude_Float3 : ValueFunctionNode<ExecutionContext, float3>
{
	public readonly ValueInputList<float3> Operands;

	public ValueArgument<float> Lerp;

	protected override float3 Compute(ExecutionContext context)
	{
		// These are the same guards as in MultiSlerp_Float3. An empty list gives zero, NaN gives
		// NaN, and positions at either end return the first or last operand.
		if (Operands.Count == 0)
		{
			return default(float3);
		}

		float l = ExecutionContextExtensions.ReadValue<float>(0, context);
		if (float.IsNaN(l))
		{
			return float3.NaN;
		}

		if (l <= 0f)
		{
			return Operands.Evaluate(0, context, default(float3));
		}
		if (l >= (float)(Operands.Count - 1))
		{
			return Operands.Evaluate(Operands.Count - 1, context, default(float3));
		}

		int num = (int)l;
		l -= (float)num;
		float3 vectorFrom = Operands.Evaluate(num, context, default(float3));
		float3 vectorTo = Operands.Evaluate(num + 1, context, default(float3));
		return vectorFrom.SlerpWithMagnitude(ref vectorTo, l);
	}

	public MultiSlerpWithMagnitude_Float3()
	{
		Operands = new ValueInputList<float3>();
	}
}
