/*
 * Node that strips leading and trailing whitespace from a string, passing null through as null.
 */
namespace ProtoFlux.Runtimes.Execution.Nodes.Strings;

[NodeCategory("Strings")]
public class TrimString : ObjectFunctionNode<ExecutionContext, string>
{
	public ObjectArgument<string> A;

	protected override string Compute(ExecutionContext context)
	{
		return A.Evaluate(context)?.Trim();
	}
}
