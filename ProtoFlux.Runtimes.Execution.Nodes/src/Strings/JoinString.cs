/*
 * Node that joins Values with Separator, e.g. ["a","b"] with "-" gives "a-b". A null Values gives
 * null, and a null Separator joins with nothing.
 */
namespace ProtoFlux.Runtimes.Execution.Nodes.Strings;

[NodeCategory("Strings")]
public class JoinString : ObjectFunctionNode<ExecutionContext, string>
{
	public ObjectArgument<IEnumerable<string>> Values;
	public ObjectArgument<string> Separator;

	protected override string Compute(ExecutionContext context)
	{
		var values = Values.Evaluate(context);
		if (values == null)
			return null;

		var separator = Separator.Evaluate(context);
		if (separator == null)
			separator = "";

		return string.Join(separator, values);
	}
}
