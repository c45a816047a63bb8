/*
 * Node that returns up to Length chars of Str from StartIndex, clamping out-of-range values
 * instead of failing.
 */
namespace ProtoFlux.Runtimes.Execution.Nodes.Strings;

[NodeCategory("Strings")]
public class Substring : ObjectFunctionNode<ExecutionContext, string>
{
	public ObjectArgument<string> Str;
	public ValueArgument<int> StartIndex;
	public ValueArgument<int> Length;

	protected override string Compute(ExecutionContext context)
	{
		var str = Str.Evaluate(context);
		if (string.IsNullOrEmpty(str))
			return str;

		var startIndex = StartIndex.Evaluate(context);
		// With no source on Length, the whole remainder is taken.
		var length = Length.Source != null ? Length.Evaluate(context) : str.Length;

		if (startIndex < 0)
			startIndex = 0;

		// A start past the end or a negative Length gives an empty string.
		if (startIndex >= str.Length || length < 0)
			return "";

		// Length is capped at what remains: "hello" with start 3 and length 10 gives "lo".
		return str.Substring(startIndex, MathX.Min(str.Length - startIndex, length));
	}
}
