/*
 * Node that lowercases one char with char.ToLower, which follows the current culture's casing
 * rules.
 */
namespace ProtoFlux.Runtimes.Execution.Nodes.Strings.Characters;

[NodeCategory("Strings/Characters")]
public class ToLower : ValueFunctionNode<ExecutionContext, char>
{
	public ValueArgument<char> Character;

	protected override char Compute(ExecutionContext context)
	{
		return char.ToLower(Character.Evaluate(context));
	}
}
