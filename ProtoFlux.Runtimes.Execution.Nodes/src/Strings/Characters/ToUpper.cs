/*
 * Node that uppercases one char with char.ToUpper, which follows the current culture's casing
 * rules.
 */
namespace ProtoFlux.Runtimes.Execution.Nodes.Strings.Characters;

[NodeCategory("Strings/Characters")]
public class ToUpper : ValueFunctionNode<ExecutionContext, char>
{
	public ValueArgument<char> Character;

	protected override char Compute(ExecutionContext context)
	{
		return char.ToUpper(Character.Evaluate(context));
	}
}
