/*
 * Cast nodes between the color, colorX and float4 types. Each node reads Input and applies the
 * explicit conversion operator of the types involved. What happens to the components is decided by
 * those operators, not here.
 */
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using Elements.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Casts;

[global::ProtoFlux.Core.ValueCast(typeof(color), typeof(colorX))]
public class Cast_color_To_colorX : ValueCast<color, colorX>
{
	protected override colorX Compute(ExecutionContext context)
	{
		color value = Input.Read(context);
		return (colorX)value;
	}
}
[global::ProtoFlux.Core.ValueCast(typeof(colorX), typeof(float4))]
public class Cast_colorX_To_float4 : ValueCast<colorX, float4>
{
	protected override float4 Compute(ExecutionContext context)
	{
		colorX value = Input.Read(context);
		return (float4)value;
	}
}
[global::ProtoFlux.Core.ValueCast(typeof(colorX), typeof(color))]
public class Cast_colorX_To_color : ValueCast<colorX, color>
{
	protected override color Compute(ExecutionContext context)
	{
		colorX value = Input.Read(context);
		return (color)value;
	}
}
