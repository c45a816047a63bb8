/*
 * Node that replaces every match of SearchFor in Str with ReplaceWith under the chosen comparison.
 * A null ReplaceWith deletes the matches.
 */
namespace ProtoFlux.Runtimes.Execution.Nodes.Strings;

[NodeCategory("Strings")]
public class ReplaceSubstring : ObjectFunctionNode<ExecutionContext, string>
{
	public ObjectArgument<string> Str;
	public ObjectArgument<string> SearchFor;
	public ObjectArgument<string> ReplaceWith;
	public ValueArgument<StringComparison> ComparisonMode;

	public static StringComparison ComparisonModeDefault => StringComparison.CurrentCulture;

	protected override string Compute(ExecutionContext context)
	{
		var str = Str.Evaluate(context);
		if (string.IsNullOrEmpty(str))
			return str;

		var searchFor = SearchFor.Evaluate(context);
		// String.Replace throws on an empty search string, so this guard returns Str unchanged
		// instead.
		if (string.IsNullOrEmpty(searchFor))
			return str;

		var comparison = ComparisonMode.Evaluate(context);
		var replaceWith = ReplaceWith.Evaluate(context);
		return str.Replace(searchFor, replaceWith ?? "", comparison);
	}
}
