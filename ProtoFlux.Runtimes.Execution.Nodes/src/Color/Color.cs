/*
 * Provides ProtoFlux nodes that change one part of a color, convert between color and colorX, and
 * split a colorX into its parts. Each channel node works the same way: its Compute override reads
 * the Color and Value arguments from the ExecutionContext, calls one method on the color with
 * Value, and returns that method's result. The colorX nodes build a colorX from a base color and a
 * ColorProfile, convert one to a chosen profile, or read out its profile and baseColor fields.
 * Apart from their argument and output ports, the nodes declare no fields, so they keep nothing
 * between evaluations.
 */
using Elements.Core;
using Elements.Data;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using Renderite.Shared;

namespace ProtoFlux.Runtimes.Execution.Nodes.Color
{
	/// <summary>
	/// Every channel node in this file has the same FeatureUpgradeReplacement attribute, with the
	/// arguments ColorManagement, 0, Color and ColorX. The Set nodes pass Value to the color method
	/// as it is. The shown code does no clamping or range check, so any float reaches SetR and the
	/// methods like it unchanged, including negatives or values above one.
	/// </summary>
	[NodeCategory("Colors/Channels")]
	[NodeName("Set Red")]
	[FeatureUpgradeReplacement("ColorManagement", 0, "Color", "ColorX")]
	public class ColorSetRed : ValueFunctionNode<ExecutionContext, color>
	{
		/// <summary>
		/// Input color for the node. It has no DefaultValue attribute, unlike the Profile arguments
		/// further down.
		/// </summary>
		public ValueArgument<color> Color;

		/// <summary>
		/// This float is forwarded with no checks of its own. Whether it is used as a new value, a
		/// factor or an offset depends only on which color method the node calls.
		/// </summary>
		public ValueArgument<float> Value;

		protected override color Compute(ExecutionContext context)
		{
			// The receiver expression is evaluated first, so Color is read before Value. The
			// result is whatever SetR returns. Nothing is written back to the Color input.
			return Color.ReadValue(context).SetR(Value.ReadValue(context));
		}
	}

	[NodeCategory("Colors/Channels")]
	[NodeName("Set Green")]
	[FeatureUpgradeReplacement("ColorManagement", 0, "Color", "ColorX")]
	public class ColorSetGreen : ValueFunctionNode<ExecutionContext, color>
	{
		public ValueArgument<color> Color;

		public ValueArgument<float> Value;

		protected override color Compute(ExecutionContext context)
		{
			return Color.ReadValue(context).SetG(Value.ReadValue(context));
		}
	}

	[NodeCategory("Colors/Channels")]
	[NodeName("Set Blue")]
	[FeatureUpgradeReplacement("ColorManagement", 0, "Color", "ColorX")]
	public class ColorSetBlue : ValueFunctionNode<ExecutionContext, color>
	{
		public ValueArgument<color> Color;

		public ValueArgument<float> Value;

		protected override color Compute(ExecutionContext context)
		{
			return Color.ReadValue(context).SetB(Value.ReadValue(context));
		}
	}

	/// <summary>
	/// Alpha is handled by its own Set, Mul and Add nodes. None of the RGB nodes in this file takes
	/// alpha as an argument.
	/// </summary>
	[NodeCategory("Colors/Channels")]
	[NodeName("Set Alpha")]
	[FeatureUpgradeReplacement("ColorManagement", 0, "Color", "ColorX")]
	public class ColorSetAlpha : ValueFunctionNode<ExecutionContext, color>
	{
		public ValueArgument<color> Color;

		public ValueArgument<float> Value;

		protected override color Compute(ExecutionContext context)
		{
			return Color.ReadValue(context).SetA(Value.ReadValue(context));
		}
	}

	/// <summary>
	/// Hue, saturation and value nodes pass Value in the same way as the RGB nodes. This node does
	/// not fix the unit or range of Value. That is decided inside SetHue, MulHue and AddHue.
	/// </summary>
	[NodeCategory("Colors/Channels")]
	[NodeName("Set Hue")]
	[FeatureUpgradeReplacement("ColorManagement", 0, "Color", "ColorX")]
	public class ColorSetHue : ValueFunctionNode<ExecutionContext, color>
	{
		public ValueArgument<color> Color;

		public ValueArgument<float> Value;

		protected override color Compute(ExecutionContext context)
		{
			return Color.ReadValue(context).SetHue(Value.ReadValue(context));
		}
	}

	[NodeCategory("Colors/Channels")]
	[NodeName("Set Saturation")]
	[FeatureUpgradeReplacement("ColorManagement", 0, "Color", "ColorX")]
	public class ColorSetSaturation : ValueFunctionNode<ExecutionContext, color>
	{
		public ValueArgument<color> Color;

		public ValueArgument<float> Value;

		protected override color Compute(ExecutionContext context)
		{
			return Color.ReadValue(context).SetSaturation(Value.ReadValue(context));
		}
	}

	[NodeCategory("Colors/Channels")]
	[NodeName("Set Value")]
	[FeatureUpgradeReplacement("ColorManagement", 0, "Color", "ColorX")]
	public class ColorSetValue : ValueFunctionNode<ExecutionContext, color>
	{
		public ValueArgument<color> Color;

		public ValueArgument<float> Value;

		protected override color Compute(ExecutionContext context)
		{
			return Color.ReadValue(context).SetValue(Value.ReadValue(context));
		}
	}

	/// <summary>
	/// The Mul nodes call MulR, MulG, MulB and so on with Value as the only argument. How that
	/// argument is applied is decided inside those methods, not here.
	/// </summary>
	[NodeCategory("Colors/Channels")]
	[NodeName("Mul Red")]
	[FeatureUpgradeReplacement("ColorManagement", 0, "Color", "ColorX")]
	public class ColorMulRed : ValueFunctionNode<ExecutionContext, color>
	{
		public ValueArgument<color> Color;

		public ValueArgument<float> Value;

		protected override color Compute(ExecutionContext context)
		{
			return Color.ReadValue(context).MulR(Value.ReadValue(context));
		}
	}

	[NodeCategory("Colors/Channels")]
	[NodeName("Mul Green")]
	[FeatureUpgradeReplacement("ColorManagement", 0, "Color", "ColorX")]
	public class ColorMulGreen : ValueFunctionNode<ExecutionContext, color>
	{
		public ValueArgument<color> Color;

		public ValueArgument<float> Value;

		protected override color Compute(ExecutionContext context)
		{
			return Color.ReadValue(context).MulG(Value.ReadValue(context));
		}
	}

	[NodeCategory("Colors/Channels")]
	[NodeName("Mul Blue")]
	[FeatureUpgradeReplacement("ColorManagement", 0, "Color", "ColorX")]
	public class ColorMulBlue : ValueFunctionNode<ExecutionContext, color>
	{
		public ValueArgument<color> Color;

		public ValueArgument<float> Value;

		protected override color Compute(ExecutionContext context)
		{
			return Color.ReadValue(context).MulB(Value.ReadValue(context));
		}
	}

	/// <summary>
	/// Unlike Mul Red, Mul Green and Mul Blue, this node makes a single call to MulRGB with one
	/// Value. It does not chain the three per-channel calls.
	/// </summary>
	[NodeCategory("Colors/Channels")]
	[NodeName("Mul RGB")]
	[FeatureUpgradeReplacement("ColorManagement", 0, "Color", "ColorX")]
	public class ColorMulRGB : ValueFunctionNode<ExecutionContext, color>
	{
		public ValueArgument<color> Color;

		public ValueArgument<float> Value;

		protected override color Compute(ExecutionContext context)
		{
			return Color.ReadValue(context).MulRGB(Value.ReadValue(context));
		}
	}

	[NodeCategory("Colors/Channels")]
	[NodeName("Mul Alpha")]
	[FeatureUpgradeReplacement("ColorManagement", 0, "Color", "ColorX")]
	public class ColorMulAlpha : ValueFunctionNode<ExecutionContext, color>
	{
		public ValueArgument<color> Color;

		public ValueArgument<float> Value;

		protected override color Compute(ExecutionContext context)
		{
			return Color.ReadValue(context).MulA(Value.ReadValue(context));
		}
	}

	/// <summary>
	/// Mul Hue calls MulHue on the input color. Whether the hue result wraps or is clamped depends
	/// on that method.
	/// </summary>
	[NodeCategory("Colors/Channels")]
	[NodeName("Mul Hue")]
	[FeatureUpgradeReplacement("ColorManagement", 0, "Color", "ColorX")]
	public class ColorMulHue : ValueFunctionNode<ExecutionContext, color>
	{
		public ValueArgument<color> Color;

		public ValueArgument<float> Value;

		protected override color Compute(ExecutionContext context)
		{
			return Color.ReadValue(context).MulHue(Value.ReadValue(context));
		}
	}

	[NodeCategory("Colors/Channels")]
	[NodeName("Mul Saturation")]
	[FeatureUpgradeReplacement("ColorManagement", 0, "Color", "ColorX")]
	public class ColorMulSaturation : ValueFunctionNode<ExecutionContext, color>
	{
		public ValueArgument<color> Color;

		public ValueArgument<float> Value;

		protected override color Compute(ExecutionContext context)
		{
			return Color.ReadValue(context).MulSaturation(Value.ReadValue(context));
		}
	}

	[NodeCategory("Colors/Channels")]
	[NodeName("Mul Value")]
	[FeatureUpgradeReplacement("ColorManagement", 0, "Color", "ColorX")]
	public class ColorMulValue : ValueFunctionNode<ExecutionContext, color>
	{
		public ValueArgument<color> Color;

		public ValueArgument<float> Value;

		protected override color Compute(ExecutionContext context)
		{
			return Color.ReadValue(context).MulValue(Value.ReadValue(context));
		}
	}

	/// <summary>
	/// The plain Add nodes call AddR, AddG and AddB. The HDR nodes further down call separate
	/// methods, so the two kinds are not interchangeable.
	/// </summary>
	[NodeCategory("Colors/Channels")]
	[NodeName("Add Red")]
	[FeatureUpgradeReplacement("ColorManagement", 0, "Color", "ColorX")]
	public class ColorAddRed : ValueFunctionNode<ExecutionContext, color>
	{
		public ValueArgument<color> Color;

		public ValueArgument<float> Value;

		protected override color Compute(ExecutionContext context)
		{
			return Color.ReadValue(context).AddR(Value.ReadValue(context));
		}
	}

	[NodeCategory("Colors/Channels")]
	[NodeName("Add Green")]
	[FeatureUpgradeReplacement("ColorManagement", 0, "Color", "ColorX")]
	public class ColorAddGreen : ValueFunctionNode<ExecutionContext, color>
	{
		public ValueArgument<color> Color;

		public ValueArgument<float> Value;

		protected override color Compute(ExecutionContext context)
		{
			return Color.ReadValue(context).AddG(Value.ReadValue(context));
		}
	}

	[NodeCategory("Colors/Channels")]
	[NodeName("Add Blue")]
	[FeatureUpgradeReplacement("ColorManagement", 0, "Color", "ColorX")]
	public class ColorAddBlue : ValueFunctionNode<ExecutionContext, color>
	{
		public ValueArgument<color> Color;

		public ValueArgument<float> Value;

		protected override color Compute(ExecutionContext context)
		{
			return Color.ReadValue(context).AddB(Value.ReadValue(context));
		}
	}

	/// <summary>
	/// AddR_HDR, AddG_HDR and AddB_HDR are different methods from the AddR, AddG and AddB used
	/// above. Any difference in how the result is limited comes from those methods alone, so check
	/// them before swapping one node kind for the other.
	/// </summary>
	[NodeCategory("Colors/Channels")]
	[NodeName("Add Red HDR")]
	[FeatureUpgradeReplacement("ColorManagement", 0, "Color", "ColorX")]
	public class ColorAddRedHDR : ValueFunctionNode<ExecutionContext, color>
	{
		public ValueArgument<color> Color;

		public ValueArgument<float> Value;

		protected override color Compute(ExecutionContext context)
		{
			return Color.ReadValue(context).AddR_HDR(Value.ReadValue(context));
		}
	}

	[NodeCategory("Colors/Channels")]
	[NodeName("Add Green HDR")]
	[FeatureUpgradeReplacement("ColorManagement", 0, "Color", "ColorX")]
	public class ColorAddGreenHDR : ValueFunctionNode<ExecutionContext, color>
	{
		public ValueArgument<color> Color;

		public ValueArgument<float> Value;

		protected override color Compute(ExecutionContext context)
		{
			return Color.ReadValue(context).AddG_HDR(Value.ReadValue(context));
		}
	}

	[NodeCategory("Colors/Channels")]
	[NodeName("Add Blue HDR")]
	[FeatureUpgradeReplacement("ColorManagement", 0, "Color", "ColorX")]
	public class ColorAddBlueHDR : ValueFunctionNode<ExecutionContext, color>
	{
		public ValueArgument<color> Color;

		public ValueArgument<float> Value;

		protected override color Compute(ExecutionContext context)
		{
			return Color.ReadValue(context).AddB_HDR(Value.ReadValue(context));
		}
	}

	[NodeCategory("Colors/Channels")]
	[NodeName("Add Alpha")]
	[FeatureUpgradeReplacement("ColorManagement", 0, "Color", "ColorX")]
	public class ColorAddAlpha : ValueFunctionNode<ExecutionContext, color>
	{
		public ValueArgument<color> Color;

		public ValueArgument<float> Value;

		protected override color Compute(ExecutionContext context)
		{
			return Color.ReadValue(context).AddA(Value.ReadValue(context));
		}
	}

	/// <summary>
	/// Add Hue calls AddHue with Value unchanged. Any wraparound of the resulting hue is up to
	/// AddHue.
	/// </summary>
	[NodeCategory("Colors/Channels")]
	[NodeName("Add Hue")]
	[FeatureUpgradeReplacement("ColorManagement", 0, "Color", "ColorX")]
	public class ColorAddHue : ValueFunctionNode<ExecutionContext, color>
	{
		public ValueArgument<color> Color;

		public ValueArgument<float> Value;

		protected override color Compute(ExecutionContext context)
		{
			return Color.ReadValue(context).AddHue(Value.ReadValue(context));
		}
	}

	[NodeCategory("Colors/Channels")]
	[NodeName("Add Saturation")]
	[FeatureUpgradeReplacement("ColorManagement", 0, "Color", "ColorX")]
	public class ColorAddSaturation : ValueFunctionNode<ExecutionContext, color>
	{
		public ValueArgument<color> Color;

		public ValueArgument<float> Value;

		protected override color Compute(ExecutionContext context)
		{
			return Color.ReadValue(context).AddSaturation(Value.ReadValue(context));
		}
	}

	[NodeCategory("Colors/Channels")]
	[NodeName("Add Value")]
	[FeatureUpgradeReplacement("ColorManagement", 0, "Color", "ColorX")]
	public class ColorAddValue : ValueFunctionNode<ExecutionContext, color>
	{
		public ValueArgument<color> Color;

		public ValueArgument<float> Value;

		protected override color Compute(ExecutionContext context)
		{
			return Color.ReadValue(context).AddValue(Value.ReadValue(context));
		}
	}

	/// <summary>
	/// Add Value HDR calls AddValueHDR, which is a separate method from the AddValue used by Add
	/// Value above.
	/// </summary>
	[NodeCategory("Colors/Channels")]
	[NodeName("Add Value HDR")]
	[FeatureUpgradeReplacement("ColorManagement", 0, "Color", "ColorX")]
	public class ColorAddValueHDR : ValueFunctionNode<ExecutionContext, color>
	{
		public ValueArgument<color> Color;

		public ValueArgument<float> Value;

		protected override color Compute(ExecutionContext context)
		{
			return Color.ReadValue(context).AddValueHDR(Value.ReadValue(context));
		}
	}

	/// <summary>
	/// Pairs a plain color with a ColorProfile to make a colorX. This node does no conversion
	/// itself; both parts go straight to the colorX constructor.
	/// </summary>
	[NodeCategory("Colors")]
	public class ComposeColorX : ValueFunctionNode<ExecutionContext, colorX>
	{
		public ValueArgument<color> BaseColor;

		/// <summary>
		/// The DefaultValue attribute makes sRGB the default profile. A node with only BaseColor
		/// connected therefore builds an sRGB colorX.
		/// </summary>
		[DefaultValue(ColorProfile.sRGB)]
		public ValueArgument<ColorProfile> Profile;

		protected override colorX Compute(ExecutionContext context)
		{
			return new colorX(BaseColor.ReadValue(context), Profile.ReadValue(context));
		}
	}

	/// <summary>
	/// The output is a plain color, not a colorX. The target profile is therefore not carried with
	/// the result, and downstream nodes must know which profile was asked for.
	/// </summary>
	[NodeCategory("Colors")]
	public class ColorXToProfile : ValueFunctionNode<ExecutionContext, color>
	{
		public ValueArgument<colorX> Color;

		[DefaultValue(ColorProfile.sRGB)]
		public ValueArgument<ColorProfile> Profile;

		protected override color Compute(ExecutionContext context)
		{
			// ToProfile does the conversion. With the default sRGB profile, the node returns the
			// input colorX expressed in sRGB as a plain color.
			return Color.ReadValue(context).ToProfile(Profile.ReadValue(context));
		}
	}

	/// <summary>
	/// Reads only the profile field of the input. Combined with GetColorXBaseColor, it splits a
	/// colorX the same way DecomposeColorX does in a single node.
	/// </summary>
	[NodeCategory("Colors")]
	public class GetColorXProfile : ValueFunctionNode<ExecutionContext, ColorProfile>
	{
		public ValueArgument<colorX> Color;

		protected override ColorProfile Compute(ExecutionContext context)
		{
			return Color.ReadValue(context).profile;
		}
	}

	/// <summary>
	/// Returns baseColor without any profile conversion. If the input is not sRGB, the components
	/// stay in the input's own profile; use ColorXToProfile to get them in a set profile.
	/// </summary>
	[NodeCategory("Colors")]
	public class GetColorXBaseColor : ValueFunctionNode<ExecutionContext, color>
	{
		public ValueArgument<colorX> Color;

		protected override color Compute(ExecutionContext context)
		{
			return Color.ReadValue(context).baseColor;
		}
	}

	/// <summary>
	/// Unlike the function nodes above, this is a VoidNode with no single return value. It writes
	/// two ValueOutputs from ComputeOutputs.
	/// </summary>
	[NodeCategory("Colors")]
	public class DecomposeColorX : VoidNode<ExecutionContext>
	{
		public ValueArgument<colorX> Color;

		public readonly ValueOutput<color> BaseColor;

		public readonly ValueOutput<ColorProfile> Profile;

		protected override void ComputeOutputs(ExecutionContext context)
		{
			// The input is read once, and both outputs are written from that one local value. This
			// way BaseColor and Profile always describe the same colorX.
			colorX value = Color.ReadValue(context);
			BaseColor.Write(value.baseColor, context);
			Profile.Write(value.profile, context);
		}

		/// <summary>
		/// The outputs are readonly fields, so this constructor is the only place they can be
		/// assigned. Each output is created with this node as its owner, and ComputeOutputs relies
		/// on both being non-null when it writes to them.
		/// </summary>
		public DecomposeColorX()
		{
			BaseColor = new ValueOutput<color>(this);
			Profile = new ValueOutput<ColorProfile>(this);
		}
	}
}
