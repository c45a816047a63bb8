/*
 * Node that inserts Value into Str at StartIndex.
 */
namespace ProtoFlux.Runtimes.Execution.Nodes.Strings;

[NodeCategory("Strings")]
public class StringInsert : ObjectFunctionNode<ExecutionContext, string>
{
	public ObjectArgument<string> Str;
	public ObjectArgument<string> Value;
	public ValueArgument<int> StartIndex;

	protected override string Compute(ExecutionContext context)
	{
		var str = Str.Evaluate(context);
		if (str == null)
			return str;

		var startIndex = StartIndex.Evaluate(context);
		// StartIndex may equal Str.Length, which appends. Any other index outside 0..Length gives
		// null, not Str.
		if (startIndex < 0 || startIndex > str.Length)
			return null;

		var value = Value.Evaluate(context);
		// A null or empty Value leaves Str as it is.
		if (string.IsNullOrEmpty(value))
			return str;

		return str.Insert(startIndex, value);
	}
}
