using System;

namespace ProtoFlux.Core;

/// <summary>
/// An impulse pointing at an operation it may not target.
/// </summary>
public class InvalidImpulseTargetError : ImpulseValidationError
{
    public readonly INode Node;
    public readonly int ImpulseIndex;
    public readonly IOperation Target;
    public readonly string Reason;

    public InvalidImpulseTargetError(INode node, int impulseIndex, IOperation target, string reason)
    {
        Node = node;
        ImpulseIndex = impulseIndex;
        Target = target;
        Reason = reason;
    }

    public override string Description => $"Invalid target {Target.OwnerNode} for impulse {Node.GetImpulseName(ImpulseIndex)} on node {Node}: {Reason}";
}

/// <summary>
/// A flow that reaches an operation in a way it may not, such as an async operation from a
/// synchronous flow.
/// </summary>
public class ImpulseFlowError : ImpulseValidationError
{
    public readonly INode Node;
    public readonly int ImpulseIndex;
    public readonly IOperation? Target;
    public readonly ImpulseFlowContext Context;
    public readonly string Reason;

    public IOperation? Origin { get; private set; }
    public bool OriginIsAsync { get; private set; }
    public bool OriginIsImport { get; private set; }

    public ImpulseFlowError(INode node, int impulseIndex, IOperation? target, ImpulseFlowContext context, string reason)
    {
        Node = node;
        ImpulseIndex = impulseIndex;
        Target = target;
        Context = context;
        Reason = reason;
    }

    /// <summary>
    /// Records where the flow that failed started.
    /// </summary>
    public void SetOriginInfo(IOperation origin, bool isAsync, bool isImport)
    {
        Origin = origin;
        OriginIsAsync = isAsync;
        OriginIsImport = isImport;
    }

    public override string Description
    {
        get
        {
            string impulse = ImpulseIndex >= 0 ? $" at impulse {Node.GetImpulseName(ImpulseIndex)}" : "";
            string origin = Origin != null ? $" (flow from {Origin.OwnerNode})" : "";
            return $"{Reason}{impulse} on node {Node}{origin}";
        }
    }
}

/// <summary>
/// An impulse of a node, by its linear index.
/// </summary>
public readonly struct ImpulseSource : IEquatable<ImpulseSource>
{
    public readonly INode node;
    public readonly int impulseIndex;

    public ImpulseSource(INode node, int impulseIndex)
    {
        this.node = node;
        this.impulseIndex = impulseIndex;
    }

    public bool Equals(ImpulseSource other) => node == other.node && impulseIndex == other.impulseIndex;

    public override bool Equals(object? obj) => obj is ImpulseSource other && Equals(other);

    public override int GetHashCode() => HashCode.Combine(node, impulseIndex);
}

/// <summary>
/// The ways an operation can be reached.
/// </summary>
[Flags]
public enum OperationInvokeSource
{
    NONE = 0,
    SyncCall = 1,
    AsyncCall = 2,
    SyncResumption = 4,
    AsyncResumption = 8,
    Continuation = 16,
    ALL = SyncCall | AsyncCall | SyncResumption | AsyncResumption | Continuation,
    ALL_Sync = SyncCall | SyncResumption,
    ALL_Calls = SyncCall | AsyncCall,
}
