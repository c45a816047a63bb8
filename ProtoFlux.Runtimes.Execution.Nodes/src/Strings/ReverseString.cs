/*
 * Node that reverses a string by UTF-16 chars while keeping each surrogate pair in its original
 * order. For example, "a" followed by an emoji becomes the emoji followed by "a", with no split
 * halves.
 */
namespace ProtoFlux.Runtimes.Execution.Nodes.Strings;

[NodeCategory("Strings")]
public class ReverseString : ObjectFunctionNode<ExecutionContext, string>
{
	public ObjectArgument<string> A;

	protected override string Compute(ExecutionContext context)
	{
		var str = A.Evaluate(context);
		if (string.IsNullOrEmpty(str) || str.Length == 1)
			return str;

		var sb = Pool.BorrowStringBuilder();

		for (var i = str.Length - 1; i >= 0; i--)
			if (i > 0 && char.IsSurrogatePair(str, i - 1))
			{
				sb.Append(str[i - 1]);
				sb.Append(str[i]);
				// Skips the high surrogate, which has already been appended.
				i--;
			}
			else
				sb.Append(str[i]);

		var result = sb.ToString();
		Pool.Return(ref sb);
		return result;
	}
}
