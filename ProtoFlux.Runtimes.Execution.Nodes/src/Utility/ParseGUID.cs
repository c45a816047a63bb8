/*
 * Parses Str with Guid.TryParse and writes the GUID to Value before writing the success flag to
 * Parsed. Null or malformed input gives Parsed false and Value Guid.Empty.
 */
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using System;

namespace ProtoFlux.Runtimes.Execution.Nodes.Utility;

[NodeCategory("Utility/GUIDs")]
public class ParseGUID : VoidNode<ExecutionContext>
{
    public ObjectArgument<string> Str;

    public readonly ValueOutput<Guid> Value;

    public readonly ValueOutput<bool> Parsed;

    protected override void ComputeOutputs(ExecutionContext context)
	{
		bool result = Guid.TryParse(Str.Evaluate(context), out var result2);
		Value.Write(result2, context);
		Parsed.Write(result, context);
	}
}
