/*
 * Joins all inputs with a separator via string.Join, collecting them in a pooled list that is
 * returned once the result string exists.
 */
using System.Collections.Generic;
using Elements.Core;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Strings;

[NodeCategory("Strings")]
[NodeName("Join", false)]
public class StringJoin : ObjectFunctionNode<ExecutionContext, string>
{
	public readonly ObjectArgumentList<string> Inputs = new ObjectArgumentList<string>();

	public ObjectArgument<string> Separator;

	protected override string Compute(ExecutionContext context)
	{
		// A null separator becomes "", and null inputs join as empty slots: "a", null, "b" with
		// "," give "a,,b".
		string separator = Separator.Evaluate(context, null) ?? "";
		List<string> values = Pool.BorrowList<string>();
		for (int i = 0; i < Inputs.Count; i++)
		{
			values.Add(Inputs.Evaluate(i, context, null));
		}
		string result = string.Join(separator, values);
		Pool.Return(ref values);
		return result;
	}
}
