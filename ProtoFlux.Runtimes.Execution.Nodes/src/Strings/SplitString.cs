/*
 * Node that splits String on the Separator string and returns the pieces, or null when either
 * input is null.
 */
namespace ProtoFlux.Runtimes.Execution.Nodes.Strings;

[NodeCategory("Strings")]
public class SplitString : ObjectFunctionNode<ExecutionContext, string[]>
{
	public ObjectArgument<string> String;
	public ObjectArgument<string> Separator;
	public ValueArgument<bool> RemoveEmptyEntries;
	public ValueArgument<bool> TrimEntries;

	protected override string[] Compute(ExecutionContext context)
	{
		var s = String.Evaluate(context);
		if (s == null)
			return null;

		var sep = Separator.Evaluate(context);
		if (sep == null)
			return null;

		// With both flags set, entries are trimmed first and those left empty are dropped: "a, ,b"
		// split on "," gives ["a","b"].
		var opts = default(StringSplitOptions);
		if (RemoveEmptyEntries.Evaluate(context))
			opts |= StringSplitOptions.RemoveEmptyEntries;
		if (TrimEntries.Evaluate(context))
			opts |= StringSplitOptions.TrimEntries;

		return s.Split(sep, opts);
	}
}
