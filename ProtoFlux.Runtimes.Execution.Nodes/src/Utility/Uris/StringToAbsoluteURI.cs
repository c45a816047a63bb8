using System;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Utility.Uris;

[NodeCategory("Network")]
public class StringToAbsoluteURI : ObjectFunctionNode<ExecutionContext, Uri>
{
	public ObjectArgument<string> Input;

	protected override Uri Compute(ExecutionContext context)
	{
		string uriString = Input.Evaluate(context, null);
		// Null, empty or whitespace-only input never produces a URI and returns null.
		if (!string.IsNullOrWhiteSpace(uriString))
		{
			if (Uri.TryCreate(uriString, UriKind.Absolute, out var uri))
			{
				return uri;
			}
			uriString = "http://" + uriString;
			if (Uri.TryCreate(uriString, UriKind.Absolute, out uri))
			{
				return uri;
			}
		}
		return null;
	}
}
