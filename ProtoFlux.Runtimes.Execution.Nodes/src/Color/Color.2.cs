/*
 * Provides ProtoFlux nodes for color work: hex-code parsing and formatting, HSV and HSL
 * conversion, profile conversion, luminance, black-body and wavelength colors, inversion, blending
 * and per-channel edits. Each node reads its arguments from the ExecutionContext on every
 * evaluation and hands them to Elements.Core color routines. Function nodes return one value from
 * Compute. VoidNode subclasses instead write several ValueOutput fields in ComputeOutputs. The
 * four blend nodes share ColorXBlendBase, which reads both colors and leaves only the blend
 * formula to each subclass.
 */
using Elements.Core;
using Elements.Data;
using ProtoFlux.Core;
using Renderite.Shared;

namespace ProtoFlux.Runtimes.Execution.Nodes.Color;

/// <summary>
/// Parses a hex string into a legacy color and reports through Parsed whether parsing succeeded, so
/// a graph can tell a failed parse from a real color.
/// </summary>
[NodeCategory("Colors")]
[FeatureUpgradeReplacement("ColorManagement", 0, "Color", "ColorX")]
public class ColorFromHexCode : VoidNode<ExecutionContext>
{
	/// <summary>
	/// Written on every evaluation with whatever color.FromHexCode left in its out parameter,
	/// including when Parsed is false.
	/// </summary>
	public readonly ValueOutput<color> Color;

	public readonly ValueOutput<bool> Parsed;

	/// <summary>
	/// Read as an object argument, so an unconnected or null string goes straight to
	/// color.FromHexCode, and its success flag decides the result.
	/// </summary>
	public ObjectArgument<string> HexCode;

	protected override void ComputeOutputs(ExecutionContext context)
	{
		string hexCode = this.HexCode.ReadObject(context);
		color output2;
		// The out variable is always assigned by the call, so output2 can be written below without
		// any check on the parse result.
		bool parsed = Elements.Core.color.FromHexCode(hexCode, out output2);
		this.Parsed.Write(parsed, context);
		this.Color.Write(output2, context);
	}

	/// <summary>
	/// Readonly outputs can only be assigned here, and each one is created with this node as its
	/// owner.
	/// </summary>
	public ColorFromHexCode()
	{
		this.Color = new ValueOutput<color>(this);
		this.Parsed = new ValueOutput<bool>(this);
	}
}
/// <summary>
/// Formats a legacy color as a hex string, with a choice of short or full form, with or without
/// alpha, and with a chosen prefix.
/// </summary>
[NodeCategory("Colors")]
[FeatureUpgradeReplacement("ColorManagement", 0, "Color", "ColorX")]
public class ColorToHexCode : ObjectFunctionNode<ExecutionContext, string>
{
	public ValueArgument<color> Color;

	public ValueArgument<bool> ShortForm;

	public ValueArgument<bool> IncludeAlpha;

	/// <summary>
	/// Defaults to "#", and the value read is passed to the formatter unchanged, so an empty or
	/// null prefix reaches it as is.
	/// </summary>
	[DefaultValue("#")]
	public ObjectArgument<string> Prefix;

	protected override string Compute(ExecutionContext context)
	{
		color c = this.Color.ReadValue(context);
		bool includeAlpha = this.IncludeAlpha.ReadValue(context);
		string prefix = this.Prefix.ReadObject(context);
		// IncludeAlpha and Prefix are read before this branch, so both formatting paths get the
		// same inputs and ShortForm only picks which method formats them.
		if (this.ShortForm.ReadValue(context))
		{
			return c.ToShortHexString(includeAlpha, prefix);
		}
		return c.ToHexString(includeAlpha, prefix);
	}
}
/// <summary>
/// Turns a single hue number into a color. Only the hue is supplied to ColorHSV; the other
/// components are left to that constructor.
/// </summary>
[NodeName("Hue", false)]
[NodeCategory("Colors")]
[FeatureUpgradeReplacement("ColorManagement", 0, "Color", "ColorX")]
public class ColorHue : ValueFunctionNode<ExecutionContext, color>
{
	public ValueArgument<float> Hue;

	protected override color Compute(ExecutionContext context)
	{
		// C#'s float remainder keeps the sign of the dividend. For example, 1.25 becomes 0.25, 1.0
		// becomes 0, and -0.25 stays -0.25, so negative hues are not folded into 0..1 here.
		return new ColorHSV(this.Hue.ReadValue(context) % 1f).ToRGB();
	}
}
[NodeName("HSV To Color", false)]
[NodeCategory("Colors")]
[FeatureUpgradeReplacement("ColorManagement", 0, "Color", "ColorX")]
public class HSV_ToColor : ValueFunctionNode<ExecutionContext, color>
{
	public ValueArgument<float> H;

	public ValueArgument<float> S;

	public ValueArgument<float> V;

	protected override color Compute(ExecutionContext context)
	{
		// Only H is wrapped with % 1f. S and V are passed through unchanged, so any clamping of
		// them is left to ColorHSV.
		return new ColorHSV(this.H.ReadValue(context) % 1f, this.S.ReadValue(context), this.V.ReadValue(context)).ToRGB();
	}
}
[NodeName("HSL To Color", false)]
[NodeCategory("Colors")]
[FeatureUpgradeReplacement("ColorManagement", 0, "Color", "ColorX")]
public class HSL_ToColor : ValueFunctionNode<ExecutionContext, color>
{
	public ValueArgument<float> H;

	public ValueArgument<float> S;

	public ValueArgument<float> L;

	protected override color Compute(ExecutionContext context)
	{
		// Same hue wrapping as the HSV node, so for example H = 2.5 gives the same result as 0.5;
		// S and L are passed through unchanged.
		return new ColorHSL(this.H.ReadValue(context) % 1f, this.S.ReadValue(context), this.L.ReadValue(context)).ToRGB();
	}
}
[NodeName("Color To HSV", false)]
[NodeCategory("Colors")]
[FeatureUpgradeReplacement("ColorManagement", 0, "Color", "ColorX")]
public class ColorToHSV : VoidNode<ExecutionContext>
{
	public ValueArgument<color> C;

	public readonly ValueOutput<float> H;

	public readonly ValueOutput<float> S;

	public readonly ValueOutput<float> V;

	/// <summary>
	/// Converts once, then writes each component to its own output, so all three outputs come from
	/// the same input color.
	/// </summary>
	protected override void ComputeOutputs(ExecutionContext context)
	{
		ColorHSV hSV = new ColorHSV(this.C.ReadValue(context));
		this.H.Write(hSV.h, context);
		this.S.Write(hSV.s, context);
		this.V.Write(hSV.v, context);
	}

	public ColorToHSV()
	{
		this.H = new ValueOutput<float>(this);
		this.S = new ValueOutput<float>(this);
		this.V = new ValueOutput<float>(this);
	}
}
[NodeName("Color To HSL", false)]
[NodeCategory("Colors")]
[FeatureUpgradeReplacement("ColorManagement", 0, "Color", "ColorX")]
public class ColorToHSL : VoidNode<ExecutionContext>
{
	public ValueArgument<color> C;

	public readonly ValueOutput<float> H;

	public readonly ValueOutput<float> S;

	public readonly ValueOutput<float> L;

	/// <summary>
	/// Mirrors ColorToHSV, but writes lightness instead of value. Hue is written as ColorHSL
	/// returns it, without the % 1f wrapping the forward nodes apply.
	/// </summary>
	protected override void ComputeOutputs(ExecutionContext context)
	{
		ColorHSL hSL = new ColorHSL(this.C.ReadValue(context));
		this.H.Write(hSL.h, context);
		this.S.Write(hSL.s, context);
		this.L.Write(hSL.l, context);
	}

	public ColorToHSL()
	{
		this.H = new ValueOutput<float>(this);
		this.S = new ValueOutput<float>(this);
		this.L = new ValueOutput<float>(this);
	}
}
/// <summary>
/// Converts the color's channel values into the target profile through colorX.ConvertProfile.
/// ColorXSetProfile, by contrast, keeps the channel values and only changes the profile.
/// </summary>
[NodeCategory("Colors")]
public class ConvertColorProfile : ValueFunctionNode<ExecutionContext, colorX>
{
	public ValueArgument<colorX> Color;

	public ValueArgument<ColorProfile> TargetProfile;

	protected override colorX Compute(ExecutionContext context)
	{
		// The target profile comes from its own argument each evaluation, so the result follows
		// whichever profile is connected.
		return this.Color.ReadValue(context).ConvertProfile(this.TargetProfile.ReadValue(context));
	}
}
[NodeCategory("Colors")]
[NodeName("Luminance", false)]
[FeatureUpgradeReplacement("ColorManagement", 0, "Color", "ColorX")]
public class ColorLuminance : ValueFunctionNode<ExecutionContext, float>
{
	public ValueArgument<color> Color;

	/// <summary>
	/// Returns the Luminance property of the input color and applies no weighting of its own.
	/// </summary>
	protected override float Compute(ExecutionContext context)
	{
		return this.Color.ReadValue(context).Luminance;
	}
}
[NodeCategory("Colors")]
[FeatureUpgradeReplacement("ColorManagement", 0, "Color", "ColorX")]
public class BlackBodyColor : ValueFunctionNode<ExecutionContext, color>
{
	public ValueArgument<float> Temperature;

	/// <summary>
	/// The temperature is passed to MathX.BlackBodyColor unchanged, so the units and any range
	/// limits are those of that method.
	/// </summary>
	protected override color Compute(ExecutionContext context)
	{
		return MathX.BlackBodyColor(this.Temperature.ReadValue(context));
	}
}
[NodeCategory("Colors")]
public class WavelengthColor : ValueFunctionNode<ExecutionContext, color>
{
	public ValueArgument<float> Wavelength;

	/// <summary>
	/// The wavelength is passed to MathX.WavelengthColor unchanged, so values outside its supported
	/// range behave as that method defines.
	/// </summary>
	protected override color Compute(ExecutionContext context)
	{
		return MathX.WavelengthColor(this.Wavelength.ReadValue(context));
	}
}
[NodeCategory("Colors")]
[FeatureUpgradeReplacement("ColorManagement", 0, "Color", "ColorX")]
public class InvertColor : ValueFunctionNode<ExecutionContext, color>
{
	public ValueArgument<color> Color;

	/// <summary>
	/// Returns the Inverted property of the input color; no arithmetic on the channels happens in
	/// this node.
	/// </summary>
	protected override color Compute(ExecutionContext context)
	{
		return this.Color.ReadValue(context).Inverted;
	}
}
/// <summary>
/// Base for two-color blends. Compute reads Source and Destination, then hands both to Blend, so a
/// subclass only supplies the formula.
/// </summary>
[NodeCategory("Colors")]
public abstract class ColorXBlendBase : ValueFunctionNode<ExecutionContext, colorX>
{
	public ValueArgument<colorX> Source;

	public ValueArgument<colorX> Destination;

	/// <summary>
	/// Both colors are passed with in, as read-only references, so an override reads them but
	/// cannot reassign them.
	/// </summary>
	protected abstract colorX Blend(in colorX src, in colorX dst);

	protected override colorX Compute(ExecutionContext context)
	{
		// Source is always passed first and Destination second. Alpha blending, for one, is not
		// symmetric, so swapping the wiring changes the result.
		return this.Blend(this.Source.ReadValue(context), this.Destination.ReadValue(context));
	}
}
/// <summary>
/// Delegates to colorX.AlphaBlend with src as the color laid over dst.
/// </summary>
public class ColorXAlphaBlend : ColorXBlendBase
{
	protected override colorX Blend(in colorX src, in colorX dst)
	{
		return Elements.Core.colorX.AlphaBlend(src, dst);
	}
}
/// <summary>
/// Delegates to colorX.AdditiveBlend.
/// </summary>
public class ColorXAdditiveBlend : ColorXBlendBase
{
	protected override colorX Blend(in colorX src, in colorX dst)
	{
		return Elements.Core.colorX.AdditiveBlend(src, dst);
	}
}
/// <summary>
/// Delegates to colorX.MultiplicativeBlend.
/// </summary>
public class ColorXMultiplicativeBlend : ColorXBlendBase
{
	protected override colorX Blend(in colorX src, in colorX dst)
	{
		return Elements.Core.colorX.MultiplicativeBlend(src, dst);
	}
}
/// <summary>
/// Delegates to colorX.SoftAdditiveBlend.
/// </summary>
public class ColorXSoftAdditiveBlend : ColorXBlendBase
{
	protected override colorX Blend(in colorX src, in colorX dst)
	{
		return Elements.Core.colorX.SoftAdditiveBlend(src, dst);
	}
}
/// <summary>
/// Changes only the profile: the result is built from the input's baseColor values paired with the
/// new profile. For example, the same channel values read in another profile can look different,
/// whereas ConvertColorProfile changes the values themselves.
/// </summary>
[NodeCategory("Colors/Channels")]
public class ColorXSetProfile : ValueFunctionNode<ExecutionContext, colorX>
{
	public ValueArgument<colorX> Color;

	public ValueArgument<ColorProfile> Profile;

	protected override colorX Compute(ExecutionContext context)
	{
		colorX c = this.Color.ReadValue(context);
		ColorProfile newProfile = this.Profile.ReadValue(context);
		return new colorX(c.baseColor, newProfile);
	}
}
/// <summary>
/// The channel nodes below share one shape: they read Color and Value, then return the colorX
/// method's result for that channel. This group replaces a single channel with Value.
/// </summary>
[NodeCategory("Colors/Channels")]
public class ColorXSetRed : ValueFunctionNode<ExecutionContext, colorX>
{
	public ValueArgument<colorX> Color;

	public ValueArgument<float> Value;

	protected override colorX Compute(ExecutionContext context)
	{
		return this.Color.ReadValue(context).SetR(this.Value.ReadValue(context));
	}
}
[NodeCategory("Colors/Channels")]
public class ColorXSetGreen : ValueFunctionNode<ExecutionContext, colorX>
{
	public ValueArgument<colorX> Color;

	public ValueArgument<float> Value;

	protected override colorX Compute(ExecutionContext context)
	{
		return this.Color.ReadValue(context).SetG(this.Value.ReadValue(context));
	}
}
[NodeCategory("Colors/Channels")]
public class ColorXSetBlue : ValueFunctionNode<ExecutionContext, colorX>
{
	public ValueArgument<colorX> Color;

	public ValueArgument<float> Value;

	protected override colorX Compute(ExecutionContext context)
	{
		return this.Color.ReadValue(context).SetB(this.Value.ReadValue(context));
	}
}
[NodeCategory("Colors/Channels")]
public class ColorXSetAlpha : ValueFunctionNode<ExecutionContext, colorX>
{
	public ValueArgument<colorX> Color;

	public ValueArgument<float> Value;

	protected override colorX Compute(ExecutionContext context)
	{
		return this.Color.ReadValue(context).SetA(this.Value.ReadValue(context));
	}
}
/// <summary>
/// Hue, saturation and value setters pass Value through unchanged, so any wrapping or clamping is
/// left to colorX; unlike ColorHue, no % 1f is applied here.
/// </summary>
[NodeCategory("Colors/Channels")]
public class ColorXSetHue : ValueFunctionNode<ExecutionContext, colorX>
{
	public ValueArgument<colorX> Color;

	public ValueArgument<float> Value;

	protected override colorX Compute(ExecutionContext context)
	{
		return this.Color.ReadValue(context).SetHue(this.Value.ReadValue(context));
	}
}
[NodeCategory("Colors/Channels")]
public class ColorXSetSaturation : ValueFunctionNode<ExecutionContext, colorX>
{
	public ValueArgument<colorX> Color;

	public ValueArgument<float> Value;

	protected override colorX Compute(ExecutionContext context)
	{
		return this.Color.ReadValue(context).SetSaturation(this.Value.ReadValue(context));
	}
}
[NodeCategory("Colors/Channels")]
public class ColorXSetValue : ValueFunctionNode<ExecutionContext, colorX>
{
	public ValueArgument<colorX> Color;

	public ValueArgument<float> Value;

	protected override colorX Compute(ExecutionContext context)
	{
		return this.Color.ReadValue(context).SetValue(this.Value.ReadValue(context));
	}
}
/// <summary>
/// This group multiplies a channel by Value, so 1 leaves the color as it was and 0 zeroes that
/// channel for the red, green, blue and alpha nodes.
/// </summary>
[NodeCategory("Colors/Channels")]
public class ColorXMulRed : ValueFunctionNode<ExecutionContext, colorX>
{
	public ValueArgument<colorX> Color;

	public ValueArgument<float> Value;

	protected override colorX Compute(ExecutionContext context)
	{
		return this.Color.ReadValue(context).MulR(this.Value.ReadValue(context));
	}
}
[NodeCategory("Colors/Channels")]
public class ColorXMulGreen : ValueFunctionNode<ExecutionContext, colorX>
{
	public ValueArgument<colorX> Color;

	public ValueArgument<float> Value;

	protected override colorX Compute(ExecutionContext context)
	{
		return this.Color.ReadValue(context).MulG(this.Value.ReadValue(context));
	}
}
[NodeCategory("Colors/Channels")]
public class ColorXMulBlue : ValueFunctionNode<ExecutionContext, colorX>
{
	public ValueArgument<colorX> Color;

	public ValueArgument<float> Value;

	protected override colorX Compute(ExecutionContext context)
	{
		return this.Color.ReadValue(context).MulB(this.Value.ReadValue(context));
	}
}
/// <summary>
/// Scales red, green and blue together by one factor and leaves alpha to ColorXMulAlpha.
/// </summary>
[NodeCategory("Colors/Channels")]
public class ColorXMulRGB : ValueFunctionNode<ExecutionContext, colorX>
{
	public ValueArgument<colorX> Color;

	public ValueArgument<float> Value;

	protected override colorX Compute(ExecutionContext context)
	{
		return this.Color.ReadValue(context).MulRGB(this.Value.ReadValue(context));
	}
}
[NodeCategory("Colors/Channels")]
public class ColorXMulAlpha : ValueFunctionNode<ExecutionContext, colorX>
{
	public ValueArgument<colorX> Color;

	public ValueArgument<float> Value;

	protected override colorX Compute(ExecutionContext context)
	{
		return this.Color.ReadValue(context).MulA(this.Value.ReadValue(context));
	}
}
/// <summary>
/// The hue, saturation and value multipliers hand Value to colorX as is; the range the result is
/// kept in is set by those methods.
/// </summary>
[NodeCategory("Colors/Channels")]
public class ColorXMulHue : ValueFunctionNode<ExecutionContext, colorX>
{
	public ValueArgument<colorX> Color;

	public ValueArgument<float> Value;

	protected override colorX Compute(ExecutionContext context)
	{
		return this.Color.ReadValue(context).MulHue(this.Value.ReadValue(context));
	}
}
[NodeCategory("Colors/Channels")]
public class ColorXMulSaturation : ValueFunctionNode<ExecutionContext, colorX>
{
	public ValueArgument<colorX> Color;

	public ValueArgument<float> Value;

	protected override colorX Compute(ExecutionContext context)
	{
		return this.Color.ReadValue(context).MulSaturation(this.Value.ReadValue(context));
	}
}
[NodeCategory("Colors/Channels")]
public class ColorXMulValue : ValueFunctionNode<ExecutionContext, colorX>
{
	public ValueArgument<colorX> Color;

	public ValueArgument<float> Value;

	protected override colorX Compute(ExecutionContext context)
	{
		return this.Color.ReadValue(context).MulValue(this.Value.ReadValue(context));
	}
}
/// <summary>
/// This group adds Value to a single channel; a negative Value subtracts, and any clamping is left
/// to colorX.
/// </summary>
[NodeCategory("Colors/Channels")]
public class ColorXAddRed : ValueFunctionNode<ExecutionContext, colorX>
{
	public ValueArgument<colorX> Color;

	public ValueArgument<float> Value;

	protected override colorX Compute(ExecutionContext context)
	{
		return this.Color.ReadValue(context).AddR(this.Value.ReadValue(context));
	}
}
[NodeCategory("Colors/Channels")]
public class ColorXAddGreen : ValueFunctionNode<ExecutionContext, colorX>
{
	public ValueArgument<colorX> Color;

	public ValueArgument<float> Value;

	protected override colorX Compute(ExecutionContext context)
	{
		return this.Color.ReadValue(context).AddG(this.Value.ReadValue(context));
	}
}
[NodeCategory("Colors/Channels")]
public class ColorXAddBlue : ValueFunctionNode<ExecutionContext, colorX>
{
	public ValueArgument<colorX> Color;

	public ValueArgument<float> Value;

	protected override colorX Compute(ExecutionContext context)
	{
		return this.Color.ReadValue(context).AddB(this.Value.ReadValue(context));
	}
}
