/*
 * Node that converts a Unicode code point into a string of one or two chars, and returns null if
 * evaluation or conversion throws.
 */
namespace ProtoFlux.Runtimes.Execution.Nodes.Strings.Characters;

[NodeCategory("Strings/Characters")]
public class FromUTF32 : ObjectFunctionNode<ExecutionContext, string>
{
	public ValueArgument<int> UTF32;

	protected override string Compute(ExecutionContext context)
	{
		try
		{
			var value = UTF32.Evaluate(context);
			return char.ConvertFromUtf32(value);
		}
		catch
		{
			return null;
		}
	}
}
