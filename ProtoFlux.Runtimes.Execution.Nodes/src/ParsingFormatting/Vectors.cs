/*
 * Graph nodes that turn three-component vectors into text and parse text back into vectors. For
 * ushort3 through double3, each ToString node formats its vector V with an optional format string
 * and format provider. If the format string is rejected, it formats again with the provider alone.
 * Each Parse node reads Str and always writes both an IsParsed flag and a Value, with exceptions
 * turned into a failed result. The uint3, ulong3, int3, long3 and float3 parsers use the type's
 * own TryParse with a NumberStyles value when NumberStyle has a source; otherwise every parser
 * falls back to RobustParser.
 */
using System;
using System.Globalization;
using System.Runtime.CompilerServices;
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.ParsingFormatting;

/// <summary>
/// Formats a ushort3 as a string. Format and FormatProvider are forwarded unchanged to the vector's
/// ToString overloads.
/// </summary>
[NodeCategory("Strings")]
[NodeOverload("Core.Operators.ToString")]
public class ToString_Ushort3 : ObjectFunctionNode<ExecutionContext, string>
{
	public ValueArgument<ushort3> V;
	public ObjectArgument<string> Format;
	public ObjectArgument<IFormatProvider> FormatProvider;

	/// <summary>
	/// Exposes CultureInfo.InvariantCulture under the FormatProviderDefault name. Nothing in these
	/// nodes' Compute bodies reads this property; they use whatever FormatProvider evaluates to.
	/// </summary>
	public static IFormatProvider FormatProviderDefault => CultureInfo.InvariantCulture;

	protected override string Compute(ExecutionContext context)
	{
		// V is evaluated once before the try, so an exception from evaluating it is not caught by
		// the FormatException handler below.
		ushort3 uShort = V.Evaluate(context);
		// Format and FormatProvider are evaluated inside the try, so a FormatException raised
		// while evaluating them also leads to the fallback.
		try
		{
			return uShort.ToString(Format.Evaluate(context), FormatProvider.Evaluate(context));
		}
		catch (FormatException)
		{
			// Fallback for a rejected format: the vector is formatted again with the provider
			// only, dropping Format. FormatProvider is evaluated a second time here. Exception
			// types other than FormatException still propagate out of Compute.
			return uShort.ToString(FormatProvider.Evaluate(context));
		}
	}
}

/// <summary>
/// Parses a ushort3 from Str with RobustParser only. This node has no NumberStyle or FormatProvider
/// inputs, so text cannot be parsed with a chosen culture or number style.
/// </summary>
[NodeCategory("Strings/Parsing")]
[NodeName("Parse Ushort3")]
[NodeOverload("Core.Operators.Parse")]
public class Parse_Ushort3 : VoidNode<ExecutionContext>
{
	public ObjectArgument<string> Str;
	public readonly ValueOutput<ushort3> Value;
	public readonly ValueOutput<bool> IsParsed;

	/// <summary>
	/// Computes both outputs in one pass. The try decides the pair (success flag, vector), and the
	/// two writes afterwards publish that pair on every path.
	/// </summary>
	protected override void ComputeOutputs(ExecutionContext context)
	{
		bool value;
		ushort3 vector;
		try
		{
			// Evaluating Str is inside the try, so a failure to get the string is reported the
			// same way as unparseable text.
			value = RobustParser.TryParse(Str.Evaluate(context), out vector);
		}
		catch
		{
			// The catch is untyped, so any exception, not only format errors, ends as IsParsed =
			// false with Value at default. Nothing is rethrown, so a consumer reading Value must
			// check IsParsed to tell a parsed zero-like default from a failure.
			value = false;
			vector = default;
		}

		// IsParsed is written before Value. Both are always written, so neither output keeps a
		// stale value from an earlier run.
		IsParsed.Write(value, context);
		Value.Write(vector, context);
	}

	/// <summary>
	/// The outputs are readonly and bound to this node, so they can only be created here.
	/// </summary>
	public Parse_Ushort3()
	{
		Value = new ValueOutput<ushort3>(this);
		IsParsed = new ValueOutput<bool>(this);
	}
}

/// <summary>
/// Formats a uint3; it follows the same try-then-fallback path as the ushort3 formatter.
/// </summary>
[NodeCategory("Strings")]
[NodeOverload("Core.Operators.ToString")]
public class ToString_Uint3 : ObjectFunctionNode<ExecutionContext, string>
{
	public ValueArgument<uint3> V;
	public ObjectArgument<string> Format;
	public ObjectArgument<IFormatProvider> FormatProvider;

	public static IFormatProvider FormatProviderDefault => CultureInfo.InvariantCulture;

	protected override string Compute(ExecutionContext context)
	{
		uint3 @uint = V.Evaluate(context);
		try
		{
			return @uint.ToString(Format.Evaluate(context), FormatProvider.Evaluate(context));
		}
		catch (FormatException)
		{
			return @uint.ToString(FormatProvider.Evaluate(context));
		}
	}
}

/// <summary>
/// Parses a uint3 by one of two routes, chosen by whether NumberStyle has a source. This lets a
/// graph opt into culture- and style-aware parsing without changing the default path.
/// </summary>
[NodeCategory("Strings/Parsing")]
[NodeName("Parse Uint3")]
[NodeOverload("Core.Operators.Parse")]
public class Parse_Uint3 : VoidNode<ExecutionContext>
{
	public ObjectArgument<string> Str;
	public ValueArgument<NumberStyles> NumberStyle;
	public ObjectArgument<IFormatProvider> FormatProvider;
	public readonly ValueOutput<uint3> Value;
	public readonly ValueOutput<bool> IsParsed;

	/// <summary>
	/// Exposes CultureInfo.InvariantCulture; the parse logic below passes the evaluated
	/// FormatProvider directly and never reads this property.
	/// </summary>
	public static IFormatProvider FormatProviderDefault => CultureInfo.InvariantCulture;

	protected override void ComputeOutputs(ExecutionContext context)
	{
		bool value;
		uint3 vector;
		try
		{
			// The branch tests NumberStyle.Source rather than the evaluated style. For example,
			// with NumberStyle unconnected, Str goes to RobustParser and neither NumberStyle nor
			// FormatProvider is evaluated at all.
			if (NumberStyle.Source != null)
			{
				// Here the style and provider are evaluated after Str, in argument order. An
				// exception from any of the three lands in the catch below.
				value = uint3.TryParse(Str.Evaluate(context), NumberStyle.Evaluate(context), FormatProvider.Evaluate(context), out vector);
			}
			else
			{
				value = RobustParser.TryParse(Str.Evaluate(context), out vector);
			}
		}
		catch
		{
			// Same failure contract as the other parsers: no exception escapes, and failure is
			// signalled only through IsParsed = false and a default vector.
			value = false;
			vector = default;
		}

		IsParsed.Write(value, context);
		Value.Write(vector, context);
	}

	public Parse_Uint3()
	{
		Value = new ValueOutput<uint3>(this);
		IsParsed = new ValueOutput<bool>(this);
	}
}

/// <summary>
/// Formats a ulong3, falling back to provider-only formatting on a FormatException.
/// </summary>
[NodeCategory("Strings")]
[NodeOverload("Core.Operators.ToString")]
public class ToString_Ulong3 : ObjectFunctionNode<ExecutionContext, string>
{
	public ValueArgument<ulong3> V;
	public ObjectArgument<string> Format;
	public ObjectArgument<IFormatProvider> FormatProvider;

	public static IFormatProvider FormatProviderDefault => CultureInfo.InvariantCulture;

	protected override string Compute(ExecutionContext context)
	{
		ulong3 uLong = V.Evaluate(context);
		try
		{
			return uLong.ToString(Format.Evaluate(context), FormatProvider.Evaluate(context));
		}
		catch (FormatException)
		{
			return uLong.ToString(FormatProvider.Evaluate(context));
		}
	}
}

/// <summary>
/// Parses a ulong3. It uses NumberStyles-aware ulong3.TryParse when NumberStyle has a source, and
/// RobustParser otherwise.
/// </summary>
[NodeCategory("Strings/Parsing")]
[NodeName("Parse Ulong3")]
[NodeOverload("Core.Operators.Parse")]
public class Parse_Ulong3 : VoidNode<ExecutionContext>
{
	public ObjectArgument<string> Str;
	public ValueArgument<NumberStyles> NumberStyle;
	public ObjectArgument<IFormatProvider> FormatProvider;
	public readonly ValueOutput<ulong3> Value;
	public readonly ValueOutput<bool> IsParsed;

	public static IFormatProvider FormatProviderDefault => CultureInfo.InvariantCulture;

	protected override void ComputeOutputs(ExecutionContext context)
	{
		bool value;
		ulong3 vector;
		try
		{
			// The NumberStyle source, not its value, selects the parser, so a connected style
			// equal to the default still takes the TryParse route.
			if (NumberStyle.Source != null)
			{
				value = ulong3.TryParse(Str.Evaluate(context), NumberStyle.Evaluate(context), FormatProvider.Evaluate(context), out vector);
			}
			else
			{
				value = RobustParser.TryParse(Str.Evaluate(context), out vector);
			}
		}
		catch
		{
			value = false;
			vector = default;
		}

		IsParsed.Write(value, context);
		Value.Write(vector, context);
	}

	public Parse_Ulong3()
	{
		Value = new ValueOutput<ulong3>(this);
		IsParsed = new ValueOutput<bool>(this);
	}
}

/// <summary>
/// Formats an sbyte3 with the shared try-format-then-fallback sequence.
/// </summary>
[NodeCategory("Strings")]
[NodeOverload("Core.Operators.ToString")]
public class ToString_Sbyte3 : ObjectFunctionNode<ExecutionContext, string>
{
	public ValueArgument<sbyte3> V;
	public ObjectArgument<string> Format;
	public ObjectArgument<IFormatProvider> FormatProvider;

	public static IFormatProvider FormatProviderDefault => CultureInfo.InvariantCulture;

	protected override string Compute(ExecutionContext context)
	{
		sbyte3 @sbyte = V.Evaluate(context);
		try
		{
			return @sbyte.ToString(Format.Evaluate(context), FormatProvider.Evaluate(context));
		}
		catch (FormatException)
		{
			return @sbyte.ToString(FormatProvider.Evaluate(context));
		}
	}
}

/// <summary>
/// Parses an sbyte3 with RobustParser only; like the ushort3 and short3 parsers, it has no
/// NumberStyle or FormatProvider inputs.
/// </summary>
[NodeCategory("Strings/Parsing")]
[NodeName("Parse Sbyte3")]
[NodeOverload("Core.Operators.Parse")]
public class Parse_Sbyte3 : VoidNode<ExecutionContext>
{
	public ObjectArgument<string> Str;
	public readonly ValueOutput<sbyte3> Value;
	public readonly ValueOutput<bool> IsParsed;

	protected override void ComputeOutputs(ExecutionContext context)
	{
		bool value;
		sbyte3 vector;
		try
		{
			// Whatever RobustParser returns becomes IsParsed directly, and its out value becomes
			// Value; any exception instead yields false and default.
			value = RobustParser.TryParse(Str.Evaluate(context), out vector);
		}
		catch
		{
			value = false;
			vector = default;
		}

		IsParsed.Write(value, context);
		Value.Write(vector, context);
	}

	public Parse_Sbyte3()
	{
		Value = new ValueOutput<sbyte3>(this);
		IsParsed = new ValueOutput<bool>(this);
	}
}

/// <summary>
/// Formats a short3; a FormatException from Format results in provider-only formatting.
/// </summary>
[NodeCategory("Strings")]
[NodeOverload("Core.Operators.ToString")]
public class ToString_Short3 : ObjectFunctionNode<ExecutionContext, string>
{
	public ValueArgument<short3> V;
	public ObjectArgument<string> Format;
	public ObjectArgument<IFormatProvider> FormatProvider;

	public static IFormatProvider FormatProviderDefault => CultureInfo.InvariantCulture;

	protected override string Compute(ExecutionContext context)
	{
		short3 @short = V.Evaluate(context);
		try
		{
			return @short.ToString(Format.Evaluate(context), FormatProvider.Evaluate(context));
		}
		catch (FormatException)
		{
			return @short.ToString(FormatProvider.Evaluate(context));
		}
	}
}

/// <summary>
/// Parses a short3 through RobustParser alone, writing both outputs on every path.
/// </summary>
[NodeCategory("Strings/Parsing")]
[NodeName("Parse Short3")]
[NodeOverload("Core.Operators.Parse")]
public class Parse_Short3 : VoidNode<ExecutionContext>
{
	public ObjectArgument<string> Str;
	public readonly ValueOutput<short3> Value;
	public readonly ValueOutput<bool> IsParsed;

	protected override void ComputeOutputs(ExecutionContext context)
	{
		bool value;
		short3 vector;
		try
		{
			value = RobustParser.TryParse(Str.Evaluate(context), out vector);
		}
		catch
		{
			value = false;
			vector = default;
		}

		IsParsed.Write(value, context);
		Value.Write(vector, context);
	}

	public Parse_Short3()
	{
		Value = new ValueOutput<short3>(this);
		IsParsed = new ValueOutput<bool>(this);
	}
}

/// <summary>
/// Formats an int3 with the optional format string and provider.
/// </summary>
[NodeCategory("Strings")]
[NodeOverload("Core.Operators.ToString")]
public class ToString_Int3 : ObjectFunctionNode<ExecutionContext, string>
{
	public ValueArgument<int3> V;
	public ObjectArgument<string> Format;
	public ObjectArgument<IFormatProvider> FormatProvider;

	public static IFormatProvider FormatProviderDefault => CultureInfo.InvariantCulture;

	protected override string Compute(ExecutionContext context)
	{
		int3 @int = V.Evaluate(context);
		try
		{
			return @int.ToString(Format.Evaluate(context), FormatProvider.Evaluate(context));
		}
		catch (FormatException)
		{
			return @int.ToString(FormatProvider.Evaluate(context));
		}
	}
}

/// <summary>
/// Parses an int3, choosing between int3.TryParse with NumberStyle and FormatProvider, and
/// RobustParser.
/// </summary>
[NodeCategory("Strings/Parsing")]
[NodeName("Parse Int3")]
[NodeOverload("Core.Operators.Parse")]
public class Parse_Int3 : VoidNode<ExecutionContext>
{
	public ObjectArgument<string> Str;
	public ValueArgument<NumberStyles> NumberStyle;
	public ObjectArgument<IFormatProvider> FormatProvider;
	public readonly ValueOutput<int3> Value;
	public readonly ValueOutput<bool> IsParsed;

	public static IFormatProvider FormatProviderDefault => CultureInfo.InvariantCulture;

	protected override void ComputeOutputs(ExecutionContext context)
	{
		bool value;
		int3 vector;
		try
		{
			// Only when NumberStyle has a source are NumberStyle and FormatProvider consulted;
			// otherwise those inputs have no effect on the result.
			if (NumberStyle.Source != null)
			{
				value = int3.TryParse(Str.Evaluate(context), NumberStyle.Evaluate(context), FormatProvider.Evaluate(context), out vector);
			}
			else
			{
				value = RobustParser.TryParse(Str.Evaluate(context), out vector);
			}
		}
		catch
		{
			value = false;
			vector = default;
		}

		IsParsed.Write(value, context);
		Value.Write(vector, context);
	}

	public Parse_Int3()
	{
		Value = new ValueOutput<int3>(this);
		IsParsed = new ValueOutput<bool>(this);
	}
}

/// <summary>
/// Formats a long3, retrying without Format if that string raises a FormatException.
/// </summary>
[NodeCategory("Strings")]
[NodeOverload("Core.Operators.ToString")]
public class ToString_Long3 : ObjectFunctionNode<ExecutionContext, string>
{
	public ValueArgument<long3> V;
	public ObjectArgument<string> Format;
	public ObjectArgument<IFormatProvider> FormatProvider;

	public static IFormatProvider FormatProviderDefault => CultureInfo.InvariantCulture;

	protected override string Compute(ExecutionContext context)
	{
		long3 @long = V.Evaluate(context);
		try
		{
			return @long.ToString(Format.Evaluate(context), FormatProvider.Evaluate(context));
		}
		catch (FormatException)
		{
			return @long.ToString(FormatProvider.Evaluate(context));
		}
	}
}

/// <summary>
/// Parses a long3 with the same two-route scheme as the int3 parser.
/// </summary>
[NodeCategory("Strings/Parsing")]
[NodeName("Parse Long3")]
[NodeOverload("Core.Operators.Parse")]
public class Parse_Long3 : VoidNode<ExecutionContext>
{
	public ObjectArgument<string> Str;
	public ValueArgument<NumberStyles> NumberStyle;
	public ObjectArgument<IFormatProvider> FormatProvider;
	public readonly ValueOutput<long3> Value;
	public readonly ValueOutput<bool> IsParsed;

	public static IFormatProvider FormatProviderDefault => CultureInfo.InvariantCulture;

	protected override void ComputeOutputs(ExecutionContext context)
	{
		bool value;
		long3 vector;
		try
		{
			if (NumberStyle.Source != null)
			{
				// A false return from TryParse is passed through as IsParsed, together with
				// whatever vector TryParse produced.
				value = long3.TryParse(Str.Evaluate(context), NumberStyle.Evaluate(context), FormatProvider.Evaluate(context), out vector);
			}
			else
			{
				value = RobustParser.TryParse(Str.Evaluate(context), out vector);
			}
		}
		catch
		{
			value = false;
			vector = default;
		}

		IsParsed.Write(value, context);
		Value.Write(vector, context);
	}

	public Parse_Long3()
	{
		Value = new ValueOutput<long3>(this);
		IsParsed = new ValueOutput<bool>(this);
	}
}

/// <summary>
/// Formats a float3. Format and FormatProvider both go to the vector's ToString, so the provider
/// decides culture-specific details of the output text.
/// </summary>
[NodeCategory("Strings")]
[NodeOverload("Core.Operators.ToString")]
public class ToString_Float3 : ObjectFunctionNode<ExecutionContext, string>
{
	public ValueArgument<float3> V;
	public ObjectArgument<string> Format;
	public ObjectArgument<IFormatProvider> FormatProvider;

	public static IFormatProvider FormatProviderDefault => CultureInfo.InvariantCulture;

	protected override string Compute(ExecutionContext context)
	{
		float3 @float = V.Evaluate(context);
		try
		{
			return @float.ToString(Format.Evaluate(context), FormatProvider.Evaluate(context));
		}
		catch (FormatException)
		{
			return @float.ToString(FormatProvider.Evaluate(context));
		}
	}
}

/// <summary>
/// Parses a float3, using float3.TryParse with the connected NumberStyle and the provider, or
/// RobustParser when no style source exists.
/// </summary>
[NodeCategory("Strings/Parsing")]
[NodeName("Parse Float3")]
[NodeOverload("Core.Operators.Parse")]
public class Parse_Float3 : VoidNode<ExecutionContext>
{
	public ObjectArgument<string> Str;
	public ValueArgument<NumberStyles> NumberStyle;
	public ObjectArgument<IFormatProvider> FormatProvider;
	public readonly ValueOutput<float3> Value;
	public readonly ValueOutput<bool> IsParsed;

	public static IFormatProvider FormatProviderDefault => CultureInfo.InvariantCulture;

	protected override void ComputeOutputs(ExecutionContext context)
	{
		bool value;
		float3 vector;
		try
		{
			if (NumberStyle.Source != null)
			{
				// On this route the provider comes from FormatProvider.Evaluate as is;
				// FormatProviderDefault is not substituted here.
				value = float3.TryParse(Str.Evaluate(context), NumberStyle.Evaluate(context), FormatProvider.Evaluate(context), out vector);
			}
			else
			{
				value = RobustParser.TryParse(Str.Evaluate(context), out vector);
			}
		}
		catch
		{
			value = false;
			vector = default;
		}

		IsParsed.Write(value, context);
		Value.Write(vector, context);
	}

	public Parse_Float3()
	{
		Value = new ValueOutput<float3>(this);
		IsParsed = new ValueOutput<bool>(this);
	}
}

/// <summary>
/// Formats a double3 with the same optional format and provider, and the same FormatException
/// fallback as the other formatters.
/// </summary>
[NodeCategory("Strings")]
[NodeOverload("Core.Operators.ToString")]
public class ToString_Double3 : ObjectFunctionNode<ExecutionContext, string>
{
	public ValueArgument<double3> V;
	public ObjectArgument<string> Format;
	public ObjectArgument<IFormatProvider> FormatProvider;

	public static IFormatProvider FormatProviderDefault => CultureInfo.InvariantCulture;

	protected override string Compute(ExecutionContext context)
	{
		double3 @double = V.Evaluate(context);
		try
		{
			// Both Format and FormatProvider are passed as evaluated; only a FormatException
			// triggers the retry below.
			return @double.ToString(Format.Evaluate(context), FormatProvider.Evaluate(context));
		}
		catch (FormatException)
		{
			return @double.ToString(FormatProvider.Evaluate(context));
		}
	}
}
