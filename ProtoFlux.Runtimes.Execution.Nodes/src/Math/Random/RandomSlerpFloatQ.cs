/*
 * Returns a random rotation between Min and Max by calling RandomX.Slerp on local copies of both
 * inputs, which it takes by ref.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using System;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math.Random;

[NodeCategory("Math/Random")]
[ContinuouslyChanging]
public class RandomSlerpFloatQ : ValueFunctionNode<ExecutionContext, floatQ>
{
	public ValueArgument<floatQ> Min;

	public ValueArgument<floatQ> Max;

	/// <summary>
	/// MinDefault and MaxDefault both return the identity rotation, and a slerp between two equal
	/// rotations gives that same rotation.
	/// </summary>
	public static floatQ MinDefault => floatQ.Identity;

	public static floatQ MaxDefault => floatQ.Identity;

	protected override floatQ Compute(ExecutionContext context)
	{
		floatQ valueA = Min.ReadValue(context);
		floatQ valueB = Max.ReadValue(context);
		return RandomX.Slerp(ref valueA, ref valueB);
	}
}
