/*
 * Node that returns a char's UTF-16 code unit as an int, through the implicit widening from char
 * to int.
 */
namespace ProtoFlux.Runtimes.Execution.Nodes.Strings.Characters;

[NodeCategory("Strings/Characters")]
public class ToUTF16 : ValueFunctionNode<ExecutionContext, int>
{
	public ValueArgument<char> Character;

	protected override int Compute(ExecutionContext context)
	{
		var ch = Character.Evaluate(context);
		return ch;
	}
}
