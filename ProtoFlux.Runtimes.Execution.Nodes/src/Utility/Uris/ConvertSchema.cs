/*
 * Percent-encodes text for use inside a URI with Uri.EscapeDataString and decodes it with
 * Uri.UnescapeDataString, so "a b&c" becomes "a%20b%26c" and back.
 */
using System;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Utility.Uris;

[NodeCategory("Network")]
public class EscapeUriDataString : ObjectFunctionNode<ExecutionContext, string>
{
	public ObjectArgument<string> String;

	protected override string Compute(ExecutionContext context)
	{
		string str = String.Evaluate(context, null);
		// Both Uri methods throw on null, so null and empty strings are returned as given.
		if (string.IsNullOrEmpty(str))
		{
			return str;
		}
		return Uri.EscapeDataString(str);
	}
}
[NodeCategory("Network")]
public class UnescapeUriDataString : ObjectFunctionNode<ExecutionContext, string>
{
	public ObjectArgument<string> String;

	protected override string Compute(ExecutionContext context)
	{
		string data = String.Evaluate(context, null);
		if (string.IsNullOrEmpty(data))
		{
			return data;
		}
		return Uri.UnescapeDataString(data);
	}
}
