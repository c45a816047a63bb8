using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using System;
using System.Globalization;

namespace ProtoFlux.Runtimes.Execution.Nodes.ParsingFormatting;

[NodeCategory("Strings")]
[NodeOverload("Core.Operators.ToString")]
public class ToString_TimeSpan : ObjectFunctionNode<ExecutionContext, string>
{
	public ValueArgument<TimeSpan> V;

	public ObjectArgument<string> Format;

	public ObjectArgument<IFormatProvider> FormatProvider;

	#pragma warning disable CS8603, CS8625
    public static IFormatProvider FormatProviderDefault => CultureInfo.InvariantCulture;
    #pragma warning restore CS8603, CS8625

    /// <summary>
    /// Format and FormatProvider are declared but never read here; the value is always formatted
    /// with TimeSpan's parameterless ToString.
    /// </summary>
    protected override string Compute(ExecutionContext context)
	{
    	return V.EvaluateRaw(context).ToString();
    }
}
