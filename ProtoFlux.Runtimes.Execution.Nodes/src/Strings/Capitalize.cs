/*
 * Node that returns its string input capitalized through the string's Capitalize call, and passes
 * a null input through as null.
 */
namespace ProtoFlux.Runtimes.Execution.Nodes.Strings;

[NodeCategory("Strings/Formatting")]
public class Capitalize : ObjectFunctionNode<ExecutionContext, string>
{
	public ObjectArgument<string> Str;

	protected override string Compute(ExecutionContext context)
	{
		var str = Str.Evaluate(context);
		if (str == null)
			return null;

		return str.Capitalize();
	}
}
