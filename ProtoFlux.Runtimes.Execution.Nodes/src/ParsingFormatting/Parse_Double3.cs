/*
 * Parses a string into a double3 and writes the value plus a success flag. When the NumberStyle
 * argument has a source, double3.TryParse is used with that style and the FormatProvider input;
 * otherwise RobustParser.TryParse works from the string alone, and neither the style nor the
 * provider is read. Exceptions on either path produce IsParsed false and a default value.
 */
using Elements.Core;
using System;
using System.Globalization;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.ParsingFormatting;

[NodeName("Parse Double3", false)]
[NodeCategory("Strings/Parsing")]
[NodeOverload("Core.Operators.Parse")]
public class Parse_Double3 : VoidNode<ExecutionContext>
{
    public ObjectArgument<string> Str;
    public ValueArgument<NumberStyles> NumberStyle;
    public ObjectArgument<IFormatProvider> FormatProvider;

    public static IFormatProvider FormatProviderDefault => CultureInfo.InvariantCulture;

    public readonly ValueOutput<double3> Value;
    public readonly ValueOutput<bool> IsParsed;

    public Parse_Double3()
    {
        Value = new ValueOutput<double3>(this);
        IsParsed = new ValueOutput<bool>(this);
    }

    protected override void ComputeOutputs(ExecutionContext context)
    {
        double3 value;
        try
        {
            // The presence of a style source, not the style's value, picks the parse path, so
            // linking any NumberStyle switches to double3.TryParse.
            if (NumberStyle.Source is not null)
            {
                IsParsed.Write(double3.TryParse(Str.ReadObject(context), NumberStyle.ReadValue(context), FormatProvider.ReadObject(context), out value), context);
            }
            else
            {
                IsParsed.Write(RobustParser.TryParse(Str.ReadObject(context), out value), context);
            }
        }
        catch
        {
            IsParsed.Write(false, context);
            // Assigned here because the out variable is not definitely assigned when a call
            // throws, and Value is written below in every case.
            value = default;
        }
        Value.Write(value, context);
    }
}
