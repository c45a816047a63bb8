/*
 * An implicit cast node that turns a char into a one-character string by calling ToString on the
 * value read from Input.
 */
using ProtoFlux.Core;
using System;
using ProtoFlux.Runtimes.Execution;
using Elements.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Casts;

[NodeCategory("Strings/Characters")]
[global::ProtoFlux.Core.ValueCast(typeof(char), typeof(string))]
public class CharToString : ObjectFunctionNode<ExecutionContext, string>, ICast, INode
{
	/// <summary>
	/// These two properties report, through ICast, that the cast is implicit and that its source
	/// type is char.
	/// </summary>
	public bool IsImplicit => true;

	public Type InputType => typeof(char);

	public ValueArgument<char> Input;

	protected override string Compute(ExecutionContext context)
	{
		return Input.Read(context).ToString();
	}
}
