/*
 * Reads a string and parses it into a ulong4, outputting the value and a success flag. With a
 * NumberStyle source, ulong4.TryParse is called using that style and the FormatProvider input;
 * without one, RobustParser.TryParse is used and the style and provider inputs are skipped. Any
 * thrown exception is turned into IsParsed false and a default ulong4.
 */
using Elements.Core;
using System;
using System.Globalization;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.ParsingFormatting;

[NodeName("Parse Ulong4", false)]
[NodeCategory("Strings/Parsing")]
[NodeOverload("Core.Operators.Parse")]
public class Parse_Ulong4 : VoidNode<ExecutionContext>
{
    public ObjectArgument<string> Str;
    public ValueArgument<NumberStyles> NumberStyle;
    public ObjectArgument<IFormatProvider> FormatProvider;

    public static IFormatProvider FormatProviderDefault => CultureInfo.InvariantCulture;

    public readonly ValueOutput<ulong4> Value;
    public readonly ValueOutput<bool> IsParsed;

    public Parse_Ulong4()
    {
        Value = new ValueOutput<ulong4>(this);
        IsParsed = new ValueOutput<bool>(this);
    }

    protected override void ComputeOutputs(ExecutionContext context)
    {
        ulong4 value;
        try
        {
            // Only the existence of a style source is tested here; the style value itself is read
            // just inside this branch.
            if (NumberStyle.Source is not null)
            {
                IsParsed.Write(ulong4.TryParse(Str.ReadObject(context), NumberStyle.ReadValue(context), FormatProvider.ReadObject(context), out value), context);
            }
            else
            {
                IsParsed.Write(RobustParser.TryParse(Str.ReadObject(context), out value), context);
            }
        }
        catch
        {
            IsParsed.Write(false, context);
            // Assigns the out variable on the exception path so the shared Value.Write below can
            // run after either branch.
            value = default;
        }
        Value.Write(value, context);
    }
}
