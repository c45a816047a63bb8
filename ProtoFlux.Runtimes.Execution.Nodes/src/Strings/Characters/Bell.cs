/*
 * Constant node with no inputs that always returns the bell (alert) character, U+0007.
 */
namespace ProtoFlux.Runtimes.Execution.Nodes.Strings.Characters;

[NodeCategory("Strings/Constants")]
[NodeName("\\\\a<size=25%>(Bell)", false)]
public class Bell : ValueFunctionNode<ExecutionContext, char>
{
	protected override char Compute(ExecutionContext context)
	{
		return '\a';
	}
}
