/*
 * Errors from impulse validation, whose Description also serves as ToString. ImpulseLoopError
 * records the node, impulse and async state where a continuation chain revisited an operation.
 */
using static ProtoFlux.Core.ImpulseValidator;

namespace ProtoFlux.Core;

/// <summary>
/// Base class for describing why an impulse configuration is invalid.
/// </summary>
public abstract class ImpulseValidationError
{
	public abstract string Description { get; }

	public override string ToString()
	{
		return Description;
	}
}

public class ImpulseLoopError : ImpulseValidationError
{
	public readonly INode Node;
	public readonly int ImpulseIndex;
	public readonly bool IsAsync;

	public ImpulseLoopError(INode node, int impulseIndex, bool isAsync)
	{
		Node = node;
		ImpulseIndex = impulseIndex;
		IsAsync = isAsync;
	}

	public override string Description => $"Continuation Loop detected at impulse {Node.GetImpulseName(ImpulseIndex)} on node {Node}";
}
