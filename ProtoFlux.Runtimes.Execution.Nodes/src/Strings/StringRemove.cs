/*
 * Node that removes Length chars from Str starting at StartIndex, e.g. "hello", 1, 2 gives "hlo".
 */
namespace ProtoFlux.Runtimes.Execution.Nodes.Strings;

[NodeCategory("Strings")]
public class StringRemove : ObjectFunctionNode<ExecutionContext, string>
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
		if (startIndex < 0 || startIndex > str.Length)
			return null;

		// With no source connected, Length defaults to the rest of the string, so everything from
		// StartIndex on is removed.
		var length = Length.Source != null ? Length.Evaluate(context) : str.Length - startIndex;
		if (length > str.Length - startIndex)
			return null;

		// A zero or negative Length returns Str unchanged; a Length past the end has already
		// produced null.
		if (length <= 0)
			return str;

		return str.Remove(startIndex, length);
	}
}
