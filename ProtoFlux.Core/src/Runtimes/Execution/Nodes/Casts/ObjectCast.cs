using System;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using ProtoFlux.Runtimes.Execution.Nodes.Casts;

namespace ProtoFlux.Runtimes.Execution.Nodes.Casts;

/// <summary>
/// Converts a reference between compatible <see cref="Type"/>s.
/// </summary>
/// <typeparam name="I">The input type.</typeparam>
/// <typeparam name="O">The output type.</typeparam>
/// <remarks>
/// Results in <c>null</c> if the input is not of the output type.
/// </remarks>
[NodeCategory("Core/Casts")]
[ObjectCast]
[NodeOverload("Core.ObjectCast")]
public class ObjectCast<I, O> : ObjectFunctionNode<ExecutionContext, O>, ICast
	where I : class
	where O : class
{
	/// <summary>
	/// The value to convert.
	/// </summary>
	public ObjectArgument<I> Input;

	/// <inheritdoc />
	public override bool IsPassthrough => true;

	/// <inheritdoc />
	protected override O Compute(ExecutionContext context)
	{
		// Argument 0 is the Input argument, read straight from the context.
		I input = 0.ReadObject<I>(context);
		// The as operator gives null, not an exception, when the input is null or not an O.
		return input as O;
	}

	/// <inheritdoc/>
	public Type InputType => typeof(I);

	/// <inheritdoc />
	public bool IsImplicit => TypeHelper.CanImplicitlyConvertTo(InputType, OutputType);
}
