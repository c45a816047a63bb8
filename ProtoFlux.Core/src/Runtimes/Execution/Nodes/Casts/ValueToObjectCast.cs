using System;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution.Nodes.Casts;

namespace ProtoFlux.Runtimes.Execution.Nodes.Casts;

/// <summary>
/// Converts a unmanaged value to an object.
/// </summary>
/// <remarks>
/// Performs boxing allocation.
/// </remarks>
[NodeCategory("Casts")]
[NodeOverload("Core.ValueCast")]
public class ValueToObjectCast<I> : ObjectFunctionNode<ExecutionContext, object>, ICast
	where I : unmanaged
{
	/// <summary>
	/// The value to convert.
	/// </summary>
	public ValueArgument<I> Input;
	
	/// <inheritdoc />
	public override bool IsPassthrough => true;
	
	/// <inheritdoc/>
	public bool IsImplicit => true;

	/// <inheritdoc/>
	public Type InputType => typeof(I);

	/// <inheritdoc />
	protected override object Compute(ExecutionContext context)
	{
		// The unmanaged value is boxed into a new object on each evaluation.
		return 0.ReadValue<I>(context);
	}
}
