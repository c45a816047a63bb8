/*
 * Node that reads the UTF-16 char at Index in Str. A null or empty string, or an index outside
 * 0..Length-1, gives '\0'.
 */
namespace ProtoFlux.Runtimes.Execution.Nodes.Strings.Characters;

[NodeCategory("Strings/Characters")]
public class GetCharacter : ValueFunctionNode<ExecutionContext, char>
{
	public ObjectArgument<string> Str;
	public ValueArgument<int> Index;

	protected override char Compute(ExecutionContext context)
	{
		var str = Str.Evaluate(context);

		if (string.IsNullOrEmpty(str))
			return '\0';

		var index = Index.Evaluate(context);

		if (index < 0 || index >= str.Length)
			return '\0';

		return str[index];
	}
}
