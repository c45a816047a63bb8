/*
 * Node that counts how often Search appears in Str under the chosen StringComparison. It returns 0
 * when either string is null or empty.
 */
namespace ProtoFlux.Runtimes.Execution.Nodes.Strings;

[NodeCategory("Strings")]
public class CountOccurrences : ValueFunctionNode<ExecutionContext, int>
{
	public ObjectArgument<string> Str;
	public ObjectArgument<string> Search;
	public ValueArgument<StringComparison> ComparisonMode;

	/// <summary>
	/// The default here is Ordinal, whereas the index and replace nodes default to CurrentCulture.
	/// </summary>
	public static StringComparison ComparisonModeDefault => StringComparison.Ordinal;

	protected override int Compute(ExecutionContext context)
	{
		var str = Str.Evaluate(context);
		if (string.IsNullOrEmpty(str))
			return 0;

		var search = Search.Evaluate(context);
		if (string.IsNullOrEmpty(search))
			return 0;

		return str.CountOcurrences(search, ComparisonMode.Evaluate(context));
	}
}
