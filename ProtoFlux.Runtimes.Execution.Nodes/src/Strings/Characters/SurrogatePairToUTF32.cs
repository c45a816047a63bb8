/*
 * Node that combines a high and a low surrogate into one code point, e.g. 0xD83D and 0xDE00 give
 * 0x1F600; an invalid pair yields 0.
 */
namespace ProtoFlux.Runtimes.Execution.Nodes.Strings.Characters;

[NodeCategory("Strings/Characters")]
public class SurrogatePairToUTF32 : ValueFunctionNode<ExecutionContext, int>
{
	public ValueArgument<char> HighSurrogate;
	public ValueArgument<char> LowSurrogate;

	protected override int Compute(ExecutionContext context)
	{
		try
		{
			var high = HighSurrogate.Evaluate(context);
			var low = LowSurrogate.Evaluate(context);
			return char.ConvertToUtf32(high, low);
		}
		catch (ArgumentException)
		{
			return 0;
		}
	}
}
