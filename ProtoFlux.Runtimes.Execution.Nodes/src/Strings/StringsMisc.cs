/*
 * Provides small string nodes: constants for the platform newline, the empty string and null;
 * length and emptiness tests; and concatenation of two strings, of a string with a char on either
 * side, or of a list of strings.
 */
using System;
using Elements.Core;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Strings;

[NodeName("NewLine (OS)", false)]
[NodeCategory("Strings/Constants")]
public class NewLine : ObjectFunctionNode<ExecutionContext, string>
{
	protected override string Compute(ExecutionContext context)
	{
		// Environment.NewLine is "\r\n" on Windows and "\n" on Unix-like systems, so the output
		// differs by host.
		return Environment.NewLine;
	}
}
[NodeCategory("Strings")]
public class EmptyString : ObjectFunctionNode<ExecutionContext, string>
{
	protected override string Compute(ExecutionContext context)
	{
		return "";
	}
}
[NodeCategory("Strings")]
public class NullString : ObjectFunctionNode<ExecutionContext, string>
{
	/// <summary>
	/// Returns null rather than "", which StringLength reports as 0 and IsStringEmpty as true.
	/// </summary>
	protected override string Compute(ExecutionContext context)
	{
		return null;
	}
}
[NodeCategory("Strings")]
public class StringLength : ValueFunctionNode<ExecutionContext, int>
{
	public ObjectArgument<string> A;

	protected override int Compute(ExecutionContext context)
	{
		return A.Evaluate(context, null)?.Length ?? 0;
	}
}
[NodeCategory("Strings")]
public class IsStringEmpty : ValueFunctionNode<ExecutionContext, bool>
{
	public ObjectArgument<string> A;

	protected override bool Compute(ExecutionContext context)
	{
		return string.IsNullOrEmpty(A.Evaluate(context, null));
	}
}
[NodeCategory("Strings")]
[NodeOverload("Core.Operators.Add")]
public class ConcatenateString : ObjectFunctionNode<ExecutionContext, string>
{
	public ObjectArgument<string> A;

	public ObjectArgument<string> B;

	protected override string Compute(ExecutionContext context)
	{
		// String + in C# treats null as empty, so two null inputs yield "" and never null.
		return A.Evaluate(context, null) + B.Evaluate(context, null);
	}
}
[NodeCategory("Strings")]
[NodeName("+", false)]
[NodeOverload("Core.Operators.Add")]
public class ConcatenateStringChar : ObjectFunctionNode<ExecutionContext, string>
{
	public ObjectArgument<string> A;

	public ValueArgument<char> B;

	protected override string Compute(ExecutionContext context)
	{
		string a = A.Evaluate(context, null);
		char value = B.Evaluate(context, default(char));
		// The char is viewed as a one-element span. A null string converts to an empty span, so
		// null plus 'x' gives "x". A '\0' char is still appended and adds one to the length.
		return string.Concat(a, new ReadOnlySpan<char>(in value));
	}
}
[NodeCategory("Strings")]
[NodeName("+", false)]
[NodeOverload("Core.Operators.Add")]
public class ConcatenateCharString : ObjectFunctionNode<ExecutionContext, string>
{
	/// <summary>
	/// B is declared before A, but A is the char and goes first in the result.
	/// </summary>
	public ObjectArgument<string> B;

	public ValueArgument<char> A;

	protected override string Compute(ExecutionContext context)
	{
		char value = A.Evaluate(context, default(char));
		return string.Concat(new ReadOnlySpan<char>(in value), B.Evaluate(context, null));
	}
}
[NodeCategory("Strings")]
[NodeName("+", false)]
[NodeOverload("Core.Operators.AddMulti")]
public class ConcatenateMultiString : ObjectFunctionNode<ExecutionContext, string>
{
	public readonly ObjectArgumentList<string> Inputs = new ObjectArgumentList<string>();

	protected override string Compute(ExecutionContext context)
	{
		System.Text.StringBuilder builder = Pool.BorrowStringBuilder();
		for (int i = 0; i < Inputs.Count; i++)
		{
			string value = Inputs.Evaluate(i, context, null);
			// Null inputs are skipped, and with no inputs the result is "".
			if (value != null)
			{
				builder.Append(value);
			}
		}
		// ToString runs before Pool.Return, so the result no longer depends on the borrowed
		// builder.
		string result = builder.ToString();
		Pool.Return(ref builder);
		return result;
	}
}
