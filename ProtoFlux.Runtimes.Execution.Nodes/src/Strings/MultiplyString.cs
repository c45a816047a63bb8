/*
 * Node that repeats string A B times, e.g. "ab" × 3 gives "ababab".
 */
namespace ProtoFlux.Runtimes.Execution.Nodes.Strings;

[NodeCategory("Strings")]
[NodeOverload("Core.Operators.Mul")]
[NodeName("×", false)]
public class MultiplyString : ObjectFunctionNode<ExecutionContext, string>
{
	public ObjectArgument<string> A;
	public ValueArgument<int> B;

	protected override string Compute(ExecutionContext context)
	{
		var a = A.Evaluate(context);
		var b = B.Evaluate(context);

		// Null or empty A is returned unchanged before B is checked, so null stays null.
		if (string.IsNullOrEmpty(a))
			return a;

		if (b <= 0)
			return "";

		if (b == 1)
			return a;

		var sb = Pool.BorrowStringBuilder();
		for (var i = 0; i < b; i++)
			sb.Append(a);
		var result = sb.ToString();
		// The result string is taken before the pooled builder is returned.
		Pool.Return(ref sb);
		return result;
	}
}
