/*
 * Node that uppercases a string using the current culture's rules, passing null through as null.
 */
namespace ProtoFlux.Runtimes.Execution.Nodes.Strings;

[NodeCategory("Strings/Formatting")]
public class ToUpper : ObjectFunctionNode<ExecutionContext, string>
{
	public ObjectArgument<string> Str;

	protected override string Compute(ExecutionContext context)
	{
		return Str.Evaluate(context)?.ToUpper();
	}
}
