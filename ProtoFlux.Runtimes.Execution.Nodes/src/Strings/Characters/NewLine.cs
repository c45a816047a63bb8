/*
 * Constant node with no inputs that always returns the line feed character, U+000A.
 */
namespace ProtoFlux.Runtimes.Execution.Nodes.Strings.Characters;

[NodeCategory("Strings/Constants")]
[NodeName("\\\\n<size=25%>(NewLine)", false)]
public class NewLine : ValueFunctionNode<ExecutionContext, char>
{
	protected override char Compute(ExecutionContext context)
	{
		return '\n';
	}
}
