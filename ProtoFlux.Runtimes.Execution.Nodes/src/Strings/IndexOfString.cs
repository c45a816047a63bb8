/*
 * Node that finds Part in Str starting at StartIndex, searching forward or backward, and returns
 * the match position or -1.
 */
namespace ProtoFlux.Runtimes.Execution.Nodes.Strings;

[NodeCategory("Strings")]
public class IndexOfString : ValueFunctionNode<ExecutionContext, int>
{
	public ObjectArgument<string> Str;
	public ObjectArgument<string> Part;
	public ValueArgument<int> StartIndex;
	public ValueArgument<bool> SearchFromEnd;
	public ValueArgument<StringComparison> ComparisonMode;

	public static StringComparison ComparisonModeDefault => StringComparison.CurrentCulture;

	protected override int Compute(ExecutionContext context)
	{
		var s2 = Str.Evaluate(context);
		if (s2 == null)
			return -1;

		var s1 = Part.Evaluate(context);
		if (string.IsNullOrEmpty(s1))
			return -1;

		var startIndex = StartIndex.Evaluate(context);
		// An empty Str also fails here because no index fits, so -1 covers every invalid input.
		if (startIndex < 0 || startIndex >= s2.Length)
			return -1;

		var comparison = ComparisonMode.Evaluate(context);
		// LastIndexOf searches backward from startIndex. In "abcabc" looking for "bc", a backward
		// search from 5 gives 4, while a forward search from 0 gives 1.
		return !SearchFromEnd.Evaluate(context) ? s2.IndexOf(s1, startIndex, comparison) : s2.LastIndexOf(s1, startIndex, comparison);
	}
}
