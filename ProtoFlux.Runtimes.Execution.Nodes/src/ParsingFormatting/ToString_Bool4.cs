/*
 * Formats a bool4 input into a string by calling its ToString overload that takes only a format
 * provider, passing the value read from the FormatProvider input; the returned string is the
 * node's output.
 */
using Elements.Core;
using System;
using System.Globalization;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.ParsingFormatting;

[NodeCategory("Strings")]
[NodeOverload("Core.Operators.ToString")]
public class ToString_Bool4 : ObjectFunctionNode<ExecutionContext, string>
{
    public ValueArgument<bool4> V;
    public ObjectArgument<string> Format;
    public ObjectArgument<IFormatProvider> FormatProvider;

    public static IFormatProvider FormatProviderDefault => CultureInfo.InvariantCulture;

    protected override string Compute(ExecutionContext context)
    {
        return V.ReadValue(context).ToString(FormatProvider.ReadObject(context));
    }
}
