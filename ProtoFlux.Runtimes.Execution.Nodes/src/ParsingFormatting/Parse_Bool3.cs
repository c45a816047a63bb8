/*
 * Parses a string into a bool3 for node graphs, writing the parsed value to Value and whether
 * parsing succeeded to IsParsed.
 */
using System.Buffers.Text;
using System.Runtime.CompilerServices;
using Elements.Assets;
using Elements.Core;
using Elements.Data;
using Elements.Quantity;
using ProtoFlux.Core;
using Renderite.Shared;

namespace ProtoFlux.Runtimes.Execution.Nodes.ParsingFormatting;

[NodeName("Parse Bool3")]
[NodeCategory("Strings/Parsing")]
[NodeOverload("Core.Operators.Parse")]
public class Parse_Bool3 : VoidNode<ExecutionContext>
{
	public ObjectArgument<string> Str;

	public readonly ValueOutput<bool3> Value;

	public readonly ValueOutput<bool> IsParsed;

	protected override void ComputeOutputs(ExecutionContext context)
	{
		bool3 result;
		// Any exception from reading the input or parsing is caught, so the node reports IsParsed
		// false and a default bool3 instead of failing evaluation.
		try
		{
			IsParsed.Write(RobustParser.TryParse(Str.ReadObject(context), out result), context);
		}
		catch
		{
			IsParsed.Write(value: false, context);
			result = default(bool3);
		}
		Value.Write(result, context);
	}

	public Parse_Bool3()
	{
		Value = new ValueOutput<bool3>(this);
		IsParsed = new ValueOutput<bool>(this);
	}
}
