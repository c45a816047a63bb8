/*
 * Escapes regular-expression metacharacters in text with Regex.Escape and reverses that with
 * Regex.Unescape. Null or empty input is passed straight through in both directions.
 */
using System.Text.RegularExpressions;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Strings;

[NodeCategory("Strings")]
[NodeName("Escape String", false)]
public class EscapeString : ObjectFunctionNode<ExecutionContext, string>
{
	public ObjectArgument<string> String;

	protected override string Compute(ExecutionContext context)
	{
		string data = String.Evaluate(context, null);
		if (string.IsNullOrEmpty(data))
		{
			return data;
		}
		// Example: "a.b*" becomes "a\.b\*".
		return Regex.Escape(data);
	}
}
[NodeCategory("Strings")]
[NodeName("Unescape String", false)]
public class UnescapeString : ObjectFunctionNode<ExecutionContext, string>
{
	public ObjectArgument<string> String;

	protected override string Compute(ExecutionContext context)
	{
		string str = String.Evaluate(context, null);
		if (string.IsNullOrEmpty(str))
		{
			return str;
		}
		// An invalid escape, such as a lone trailing backslash, makes Regex.Unescape throw; the
		// catch turns that into null.
		try
		{
			return Regex.Unescape(str);
		}
		catch
		{
			return null;
		}
	}
}
