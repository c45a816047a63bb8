/*
 * Builds a random string of Length characters, with the characters drawn from the Characters
 * input, using RandomX.String.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using System;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math.Random;

[NodeCategory("Math/Random")]
[ContinuouslyChanging]
public class RandomString : ObjectFunctionNode<ExecutionContext, string>
{
	public ObjectArgument<string> Characters;

	public ValueArgument<int> Length;

	protected override string Compute(ExecutionContext context)
	{
		string text = Characters.ReadObject(context);
		// A null or empty character set is returned unchanged, so the output is null or empty and
		// Length is never read.
		if (string.IsNullOrEmpty(text))
		{
			return text;
		}
		return RandomX.String(Characters.ReadObject(context), Length.ReadValue(context));
	}
}
