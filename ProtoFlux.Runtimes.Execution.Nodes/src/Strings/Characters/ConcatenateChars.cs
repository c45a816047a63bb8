/*
 * Node that joins two chars into a string, A then B, so the result always has length two.
 */
namespace ProtoFlux.Runtimes.Execution.Nodes.Strings.Characters;

[NodeCategory("Strings/Characters")]
[NodeName("+", false)]
public class ConcatenateChars : ObjectFunctionNode<ExecutionContext, string>
{
	public ValueArgument<char> A;
	public ValueArgument<char> B;

	protected override string Compute(ExecutionContext context)
	{
		var a = A.Evaluate(context);
		var b = B.Evaluate(context);
		return $"{a}{b}";
	}
}
