/*
 * Converts an sbyte4 to a string with the Format and FormatProvider inputs. If that throws a
 * FormatException, the node falls back to formatting with the provider alone; other exceptions are
 * left to the caller of Compute.
 */
using Elements.Core;
using System;
using System.Globalization;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.ParsingFormatting;

[NodeCategory("Strings")]
[NodeOverload("Core.Operators.ToString")]
public class ToString_Sbyte4 : ObjectFunctionNode<ExecutionContext, string>
{
    public ValueArgument<sbyte4> V;
    public ObjectArgument<string> Format;
    public ObjectArgument<IFormatProvider> FormatProvider;

    public static IFormatProvider FormatProviderDefault => CultureInfo.InvariantCulture;

    protected override string Compute(ExecutionContext context)
    {
        var value = V.ReadValue(context);
        try
        {
            return value.ToString(Format.ReadObject(context), FormatProvider.ReadObject(context));
        }
        catch (FormatException)
        {
            // Provider-only formatting used when the format string caused a FormatException; the
            // provider input is read a second time here.
            return value.ToString(FormatProvider.ReadObject(context));
        }
    }
}
