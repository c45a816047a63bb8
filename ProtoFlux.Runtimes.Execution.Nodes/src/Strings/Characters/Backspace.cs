/*
 * Constant node with no inputs that always returns the backspace control character, U+0008.
 */
namespace ProtoFlux.Runtimes.Execution.Nodes.Strings.Characters;

[NodeCategory("Strings/Constants")]
[NodeName("\\\\b<size=25%>(Backspace)", false)]
public class Backspace : ValueFunctionNode<ExecutionContext, char>
{
	protected override char Compute(ExecutionContext context)
	{
		return '\b';
	}
}
