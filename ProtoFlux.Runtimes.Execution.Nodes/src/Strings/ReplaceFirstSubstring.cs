/*
 * Node that replaces only the first match of SearchFor at or after StartIndex. It returns Str
 * unchanged when nothing can be replaced.
 */
namespace ProtoFlux.Runtimes.Execution.Nodes.Strings;

[NodeCategory("Strings")]
public class ReplaceFirstSubstring : ObjectFunctionNode<ExecutionContext, string>
{
	public ObjectArgument<string> Str;
	public ObjectArgument<string> SearchFor;
	public ObjectArgument<string> ReplaceWith;
	public ValueArgument<int> StartIndex;
	public ValueArgument<StringComparison> ComparisonMode;

	public static StringComparison ComparisonModeDefault => StringComparison.CurrentCulture;

	protected override string Compute(ExecutionContext context)
	{
		var str = Str.Evaluate(context);
		// A negative start index counts as 0.
		var startIndex = MathX.Max(StartIndex.Evaluate(context), 0);

		if (string.IsNullOrEmpty(str))
			return str;

		if (startIndex >= str.Length)
			return str;

		var searchFor = SearchFor.Evaluate(context);
		if (string.IsNullOrEmpty(searchFor))
			return str;

		var comparison = ComparisonMode.Evaluate(context);
		var searchResult = str.IndexOf(searchFor, startIndex, comparison);

		if (searchResult < 0)
			return str;

		// ReplaceWith is evaluated only once a match exists, and a null value simply deletes the
		// match.
		var replaceWith = ReplaceWith.Evaluate(context) ?? "";
		// Example: in "a-b-c", replacing "-" with "+" from start 2 finds index 3 and gives
		// "a-b+c".
		return str.Remove(searchResult, searchFor.Length).Insert(searchResult, replaceWith);
	}
}
