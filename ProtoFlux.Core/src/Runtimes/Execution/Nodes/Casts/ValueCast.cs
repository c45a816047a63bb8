using System;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution.Nodes.Casts;

namespace ProtoFlux.Runtimes.Execution.Nodes.Casts;

/// <summary>
/// Converts a unmanaged value between compatible <see cref="Type"/>s.
/// </summary>
/// <typeparam name="I">The input type.</typeparam>
/// <typeparam name="O">The output type.</typeparam>
/// <remarks>
/// Supports casts via standard conversion operators.
/// </remarks>
[NodeCategory("Core/Casts")]
[NodeOverload("Core.ValueCast")]
public abstract class ValueCast<I, O> : ValueFunctionNode<ExecutionContext, O>, ICast
	where I : unmanaged
	where O : unmanaged
{
	/// <summary>
	/// The value to convert.
	/// </summary>
	public ValueArgument<I> Input;

	/// <inheritdoc />
	public override bool IsPassthrough => true;

	/// <inheritdoc/>
	public Type InputType => typeof(I);

	/// <inheritdoc />
	public bool IsImplicit => TypeHelper.CanImplicitlyConvertTo(InputType, OutputType);
}
