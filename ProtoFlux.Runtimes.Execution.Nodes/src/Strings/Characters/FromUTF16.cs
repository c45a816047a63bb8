/*
 * Node that turns an int into one UTF-16 char by a plain cast, which keeps only the low 16 bits in
 * an unchecked context.
 */
namespace ProtoFlux.Runtimes.Execution.Nodes.Strings.Characters;

[NodeCategory("Strings/Characters")]
public class FromUTF16 : ValueFunctionNode<ExecutionContext, char>
{
	public ValueArgument<int> UTF16;

	protected override char Compute(ExecutionContext context)
	{
		var ch = UTF16.Evaluate(context);
		return (char) ch;
	}
}
