/*
 * These nodes produce noise or random values by forwarding their inputs to MathX and RandomX. The
 * four simplex nodes share one overload name and differ only in the dimension of their Position
 * input, each calling the matching MathX noise method. The random nodes carry the
 * ContinuouslyChanging attribute, read their chance or bounds by argument index, and call
 * RandomX.Chance, Range or Lerp. RandomInt and RandomFloat put their bounds in order before the
 * call, while the vector nodes pass Min and Max as read.
 */
using System;
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math.Random;

[NodeCategoryAttribute("Math/Random")]
[NodeName("Simplex 1D")]
[NodeOverload("Core.Math.Noise.Simplex")]
public class SimplexNoise_1D : ValueFunctionNode<ExecutionContext, float>
{
	public ValueArgument<float> Position;

	protected override float Compute(ExecutionContext context)
	{
		return MathX.SimplexNoise(ExecutionContextExtensions.ReadValue<float>(0, context));
	}
}
[NodeCategoryAttribute("Math/Random")]
[NodeName("Simplex 2D")]
[NodeOverload("Core.Math.Noise.Simplex")]
public class SimplexNoise_2D : ValueFunctionNode<ExecutionContext, float>
{
	public ValueArgument<float2> Position;

	protected override float Compute(ExecutionContext context)
	{
		float2 position = ExecutionContextExtensions.ReadValue<float2>(0, context);
		return MathX.SimplexNoise2D(position);
	}
}
[NodeCategoryAttribute("Math/Random")]
[NodeName("Simplex 3D")]
[NodeOverload("Core.Math.Noise.Simplex")]
public class SimplexNoise_3D : ValueFunctionNode<ExecutionContext, float>
{
	public ValueArgument<float3> Position;

	protected override float Compute(ExecutionContext context)
	{
		float3 position = ExecutionContextExtensions.ReadValue<float3>(0, context);
		return MathX.SimplexNoise3D(position);
	}
}
[NodeCategoryAttribute("Math/Random")]
[NodeName("Simplex 4D")]
[NodeOverload("Core.Math.Noise.Simplex")]
public class SimplexNoise_4D : ValueFunctionNode<ExecutionContext, float>
{
	public ValueArgument<float4> Position;

	protected override float Compute(ExecutionContext context)
	{
		float4 position = ExecutionContextExtensions.ReadValue<float4>(0, context);
		return MathX.SimplexNoise4D(position);
	}
}
[NodeCategoryAttribute("Math/Random")]
[ContinuouslyChanging]
public class RandomBool : ValueFunctionNode<ExecutionContext, bool>
{
	/// <summary>
	/// Chance defaults to 0.5 and goes unchanged to RandomX.Chance, so the node itself does not
	/// limit values outside 0 to 1.
	/// </summary>
	[DefaultValue(0.5f)]
	public ValueArgument<float> Chance;

	protected override bool Compute(ExecutionContext context)
	{
		return RandomX.Chance(ExecutionContextExtensions.ReadValue<float>(0, context));
	}
}
[NodeCategoryAttribute("Math/Random")]
[ContinuouslyChanging]
public class RandomInt : ValueFunctionNode<ExecutionContext, int>
{
	public ValueArgument<int> Min;

	[DefaultValue(1)]
	public ValueArgument<int> Max;

	protected override int Compute(ExecutionContext context)
	{
		int min = ExecutionContextExtensions.ReadValue<int>(0, context);
		int max = ExecutionContextExtensions.ReadValue<int>(1, context);
		// Swapping when Min exceeds Max makes the argument order irrelevant: Min 5 and Max 2 call
		// RandomX.Range(2, 5), the same as Min 2 and Max 5. Equal bounds take the second call.
		if (min > max)
		{
			return RandomX.Range(max, min);
		}
		return RandomX.Range(min, max);
	}
}
[NodeCategoryAttribute("Math/Random")]
[ContinuouslyChanging]
public class RandomFloat : ValueFunctionNode<ExecutionContext, float>
{
	public ValueArgument<float> Min;

	[DefaultValue(1f)]
	public ValueArgument<float> Max;

	protected override float Compute(ExecutionContext context)
	{
		float min = ExecutionContextExtensions.ReadValue<float>(0, context);
		float max = ExecutionContextExtensions.ReadValue<float>(1, context);
		// This is the same swap as in RandomInt, for floats: Min 1.5 and Max -1 become Range(-1,
		// 1.5).
		if (min > max)
		{
			return RandomX.Range(max, min);
		}
		return RandomX.Range(min, max);
	}
}
[NodeCategoryAttribute("Math/Random")]
[ContinuouslyChanging]
public class RandomFloat2 : ValueFunctionNode<ExecutionContext, float2>
{
	public ValueArgument<float2> Min;

	public ValueArgument<float2> Max;

	/// <summary>
	/// Only Max gets a default here, float2.One, and Min declares none.
	/// </summary>
	public static float2 MaxDefault => float2.One;

	protected override float2 Compute(ExecutionContext context)
	{
		float2 min = ExecutionContextExtensions.ReadValue<float2>(0, context);
		float2 max = ExecutionContextExtensions.ReadValue<float2>(1, context);
		// There is no swap here: Min and Max go to RandomX.Range as read, so a component of Min
		// above Max is left to RandomX.
		return RandomX.Range(in min, in max);
	}
}
[ContinuouslyChanging]
[NodeCategoryAttribute("Math/Random")]
public class RandomFloat3 : ValueFunctionNode<ExecutionContext, float3>
{
	public ValueArgument<float3> Min;

	public ValueArgument<float3> Max;

	public static float3 MaxDefault => float3.One;

	protected override float3 Compute(ExecutionContext context)
	{
		float3 min = ExecutionContextExtensions.ReadValue<float3>(0, context);
		float3 max = ExecutionContextExtensions.ReadValue<float3>(1, context);
		// Like RandomFloat2 but with three components, again with no reordering of Min and Max.
		return RandomX.Range(in min, in max);
	}
}
[NodeCategoryAttribute("Math/Random")]
[ContinuouslyChanging]
public class RandomFloat4 : ValueFunctionNode<ExecutionContext, float4>
{
	public ValueArgument<float4> Min;

	public ValueArgument<float4> Max;

	public static float4 MaxDefault => float4.One;

	protected override float4 Compute(ExecutionContext context)
	{
		float4 min = ExecutionContextExtensions.ReadValue<float4>(0, context);
		float4 max = ExecutionContextExtensions.ReadValue<float4>(1, context);
		// Like RandomFloat2 but with four components, again with no reordering of Min and Max.
		return RandomX.Range(in min, in max);
	}
}
[NodeCategoryAttribute("Math/Random")]
[ContinuouslyChanging]
public class RandomLerpFloat2 : ValueFunctionNode<ExecutionContext, float2>
{
	public ValueArgument<float2> Min;

	public ValueArgument<float2> Max;

	public static float2 MaxDefault => float2.One;

	protected override float2 Compute(ExecutionContext context)
	{
		float2 min = ExecutionContextExtensions.ReadValue<float2>(0, context);
		float2 max = ExecutionContextExtensions.ReadValue<float2>(1, context);
		// This reads the same Min and Max as RandomFloat2 but calls RandomX.Lerp instead of
		// RandomX.Range, passing the bounds unchanged.
		return RandomX.Lerp(in min, in max);
	}
}
[NodeCategoryAttribute("Math/Random")]
[ContinuouslyChanging]
public class RandomLerpFloat3 : ValueFunctionNode<ExecutionContext, float3>
{
	public ValueArgument<float3> Min;

	public ValueArgument<float3> Max;

	public static float3 MaxDefault => float3.One;

	protected override float3 Compute(ExecutionContext context)
	{
		float3 min = ExecutionContextExtensions.ReadValue<float3>(0, context);
		float3 max = ExecutionContextExtensions.ReadValue<float3>(1, context);
		// This is the three-component form of RandomLerpFloat2, with the bounds passed as read.
		return RandomX.Lerp(in min, in max);
	}
}
[NodeCategoryAttribute("Math/Random")]
[ContinuouslyChanging]
public class RandomLerpFloat4 : ValueFunctionNode<ExecutionContext, float4>
{
	public ValueArgument<float4> Min;

	public ValueArgument<float4> Max;

	public static float4 MaxDefault => float4.One;

	protected override float4 Compute(ExecutionContext context)
	{
		float4 min = ExecutionContextExtensions.ReadValue<float4>(0, context);
		float4 max = ExecutionContextExtensions.ReadValue<float4>(1, context);
		// This is the four-component form of RandomLerpFloat2, with the bounds passed as read.
		return RandomX.Lerp(in min, in max);
	}
}
