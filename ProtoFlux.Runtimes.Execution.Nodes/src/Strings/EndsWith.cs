/*
 * Node that tests whether Str ends with Substring using a culture-sensitive comparison. A null or
 * empty value on either side gives false.
 */
namespace ProtoFlux.Runtimes.Execution.Nodes.Strings;

[NodeCategory("Strings")]
public class EndsWith : ValueFunctionNode<ExecutionContext, bool>
{
	public ObjectArgument<string> Str;
	public ObjectArgument<string> Substring;

	protected override bool Compute(ExecutionContext context)
	{
		var str = Str.Evaluate(context);
		if (string.IsNullOrEmpty(str))
			return false;

		var substring = Substring.Evaluate(context);
		if (string.IsNullOrEmpty(substring))
			return false;

		return str.EndsWith(substring);
	}
}
