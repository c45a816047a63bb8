/*
 * Node that builds a string from a sequence of chars. A null sequence gives null, and ToArray
 * enumerates the sequence once.
 */
using System.Linq;

namespace ProtoFlux.Runtimes.Execution.Nodes.Strings;

[NodeCategory("Strings")]
public class CharsToString : ObjectFunctionNode<ExecutionContext, string>
{
	public ObjectArgument<IEnumerable<char>> Values;

	protected override string Compute(ExecutionContext context)
	{
		var values = Values.Evaluate(context);
		if (values == null)
			return null;

		return new string(values.ToArray());
	}
}
