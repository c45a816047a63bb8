/*
 * Node that returns the Unicode code point starting at Index in String, combining a surrogate pair
 * into one value.
 */
namespace ProtoFlux.Runtimes.Execution.Nodes.Strings.Characters;

[NodeCategory("Strings/Characters")]
public class StringToUTF32 : ValueFunctionNode<ExecutionContext, int>
{
	public ObjectArgument<string> String;
	public ValueArgument<int> Index;

	protected override int Compute(ExecutionContext context)
	{
		var str = String.Evaluate(context);
		if (str == null || str.Length == 0)
			return 0;

		var index = Index.Evaluate(context);
		if (index < 0 || index >= str.Length)
			return 0;

		try
		{
			// A lone surrogate throws, including an index that points at the low half of a pair;
			// that case yields 0, like the range checks.
			return char.ConvertToUtf32(str, index);
		}
		catch (ArgumentException)
		{
			return 0;
		}
	}
}
