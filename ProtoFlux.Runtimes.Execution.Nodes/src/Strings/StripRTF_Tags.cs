/*
 * Strips formatting tags from text by building a StringRenderTree over it and returning its raw
 * string. Null or empty input skips the tree and is returned unchanged.
 */
using Elements.Assets;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Strings;

[NodeCategory("Strings")]
[NodeName("Strip RTF", false)]
public class StripRTF_Tags : ObjectFunctionNode<ExecutionContext, string>
{
	public ObjectArgument<string> String;

	protected override string Compute(ExecutionContext context)
	{
		string str = String.Evaluate(context, null);
		if (string.IsNullOrEmpty(str))
		{
			return str;
		}
		return new StringRenderTree(str, null, null, true).GetRawString();
	}
}
