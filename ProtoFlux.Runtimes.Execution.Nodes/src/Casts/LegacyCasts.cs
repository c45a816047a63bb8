/*
 * Turns float and double scalars and 2-, 3- and 4-component vectors into the matching int types.
 * Each node passes the value read from Input to MathX.LegacyCastToInt. Unlike the color casts,
 * these classes carry no ValueCast attribute.
 */
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using Elements.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Casts;

public class Legacy_Cast_float_To_int : ValueCast<float, int>
{
	protected override int Compute(ExecutionContext context)
	{
		return MathX.LegacyCastToInt(Input.Read(context));
	}
}
public class Legacy_Cast_float2_To_int2 : ValueCast<float2, int2>
{
	protected override int2 Compute(ExecutionContext context)
	{
		float2 value = Input.Read(context);
		// The vector overloads take their argument by in reference, so the value read from Input
		// is held in a local first. The scalar nodes pass the read result directly.
		return MathX.LegacyCastToInt(in value);
	}
}
public class Legacy_Cast_float3_To_int3 : ValueCast<float3, int3>
{
	protected override int3 Compute(ExecutionContext context)
	{
		float3 value = Input.Read(context);
		return MathX.LegacyCastToInt(in value);
	}
}
public class Legacy_Cast_float4_To_int4 : ValueCast<float4, int4>
{
	protected override int4 Compute(ExecutionContext context)
	{
		float4 value = Input.Read(context);
		return MathX.LegacyCastToInt(in value);
	}
}
public class Legacy_Cast_double_To_int : ValueCast<double, int>
{
	protected override int Compute(ExecutionContext context)
	{
		return MathX.LegacyCastToInt(Input.Read(context));
	}
}
public class Legacy_Cast_double2_To_int2 : ValueCast<double2, int2>
{
	protected override int2 Compute(ExecutionContext context)
	{
		double2 value = Input.Read(context);
		return MathX.LegacyCastToInt(in value);
	}
}
public class Legacy_Cast_double3_To_int3 : ValueCast<double3, int3>
{
	protected override int3 Compute(ExecutionContext context)
	{
		double3 value = Input.Read(context);
		return MathX.LegacyCastToInt(in value);
	}
}
public class Legacy_Cast_double4_To_int4 : ValueCast<double4, int4>
{
	protected override int4 Compute(ExecutionContext context)
	{
		double4 value = Input.Read(context);
		return MathX.LegacyCastToInt(in value);
	}
}
