using System;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution.Nodes.Casts;

namespace ProtoFlux.Runtimes.Execution.Nodes.Casts;

/// <summary>
/// Boxes a nullable unmanaged struct into an object reference.
/// </summary>
/// <typeparam name="I">
/// A nullable unmanaged struct to box as an object.
/// </typeparam>
/// <remarks>
/// Enables using structs in reference-only slots or collections by explicitly wrapping them in Nullable<T>.
/// If the value does not have a value, the result will be <c>null</c>.
/// </remarks>
[NodeCategory("Casts")]
[NodeOverload("Core.ValueCast")]
public class NullableToObjectCast<I> : ObjectFunctionNode<ExecutionContext, object>, ICast
	where I : unmanaged
{
	/// <summary>
	/// The nullable struct to box.
	/// </summary>
	public ObjectArgument<I?> Input;

	/// <inheritdoc/>
	public bool IsImplicit => true;

	/// <inheritdoc/>
	public Type InputType => typeof(I?);

	/// <inheritdoc />
	protected override object Compute(ExecutionContext context)
	{
		// Returning the nullable as object boxes the inner value, or gives null when HasValue is
		// false.
		return 0.ReadObject<I?>(context);
	}
}
