using System;
using System.Collections.Generic;

namespace ProtoFlux.Core;

/// <summary>
/// How an impulse hands control to its target operation.
/// </summary>
public enum ImpulseType
{
    /// <summary>Runs the target's synchronous chain to its end, then comes back.</summary>
    Call,
    /// <summary>Runs and awaits the target's chain, then comes back.</summary>
    AsyncCall,
    /// <summary>Hands control over to the target; the current operation ends.</summary>
    Continuation,
    /// <summary>Resumes a synchronous flow from an asynchronous one.</summary>
    SyncResumption,
    /// <summary>Resumes an asynchronous flow.</summary>
    AsyncResumption
}

/// <summary>
/// An outgoing impulse of a node, pointing at the operation it triggers.
/// </summary>
public interface IImpulse
{
    IOperation? Target { get; set; }
    ImpulseType ImpulseType { get; }
}

/// <summary>
/// A synchronous call impulse.
/// </summary>
public interface ICall : IImpulse
{
    new ISyncOperation? Target { get; set; }
}

/// <summary>
/// A dynamic list of outgoing impulses on a node.
/// </summary>
public interface IImpulseList
{
    int Count { get; }
    IImpulse AddImpulse(IOperation? target = null);
    void RemoveImpulse();
    void Clear();
    IImpulse GetImpulse(int index);
    ImpulseType GetImpulseType(int index);
    IOperation? GetImpulseTarget(int index);
    void SetImpulseTarget(int index, IOperation? target);
}

/// <summary>
/// Calls a synchronous operation and comes back once its chain has finished.
/// </summary>
public struct Call : ICall
{
    public ISyncOperation? Target { get; set; }

    public ImpulseType ImpulseType => ImpulseType.Call;

    IOperation? IImpulse.Target { get => Target; set => Target = (ISyncOperation?)value; }
}

/// <summary>
/// Calls an operation and awaits its chain.
/// </summary>
public struct AsyncCall : IImpulse
{
    public IOperation? Target { get; set; }

    public ImpulseType ImpulseType => ImpulseType.AsyncCall;
}

/// <summary>
/// Continues the flow with the target operation once the current one is done.
/// </summary>
public struct Continuation : IImpulse
{
    public IOperation? Target { get; set; }

    public ImpulseType ImpulseType => ImpulseType.Continuation;
}

/// <summary>
/// Resumes a synchronous flow at the target operation.
/// </summary>
public struct SyncResumption : IImpulse
{
    public ISyncOperation? Target { get; set; }

    public ImpulseType ImpulseType => ImpulseType.SyncResumption;

    IOperation? IImpulse.Target { get => Target; set => Target = (ISyncOperation?)value; }
}

/// <summary>
/// Resumes an asynchronous flow at the target operation.
/// </summary>
public struct AsyncResumption : IImpulse
{
    public IOperation? Target { get; set; }

    public ImpulseType ImpulseType => ImpulseType.AsyncResumption;
}

/// <summary>
/// A list of continuations; the node picks which one the flow continues with.
/// </summary>
public class ContinuationList : IImpulseList
{
    private readonly List<IImpulse> impulses = new();

    public int Count => impulses.Count;

    public IImpulse AddImpulse(IOperation? target = null)
    {
        IImpulse impulse = new Continuation { Target = target };
        impulses.Add(impulse);
        return impulse;
    }

    public void RemoveImpulse() => impulses.RemoveAt(impulses.Count - 1);

    public void Clear() => impulses.Clear();

    public IImpulse GetImpulse(int index) => impulses[index];

    public ImpulseType GetImpulseType(int index) => ImpulseType.Continuation;

    public IOperation? GetImpulseTarget(int index) => impulses[index].Target;

    public void SetImpulseTarget(int index, IOperation? target) => impulses[index].Target = target;
}

/// <summary>
/// A list of asynchronous calls, run by the node in order.
/// </summary>
public class AsyncCallList : IImpulseList
{
    private readonly List<AsyncCall> calls = new();

    public int Count => calls.Count;

    public IImpulse AddImpulse(IOperation? target = null)
    {
        calls.Add(new AsyncCall { Target = target });
        return calls[^1];
    }

    public void RemoveImpulse() => calls.RemoveAt(calls.Count - 1);

    public void Clear() => calls.Clear();

    public AsyncCall GetImpulse(int index) => calls[index];

    IImpulse IImpulseList.GetImpulse(int index) => calls[index];

    public ImpulseType GetImpulseType(int index) => ImpulseType.AsyncCall;

    public IOperation? GetImpulseTarget(int index) => calls[index].Target;

    public void SetImpulseTarget(int index, IOperation? target) => calls[index] = new AsyncCall { Target = target };
}

/// <summary>
/// An entry point of a node that impulses can target.
/// </summary>
public interface IOperation
{
    Node OwnerNode { get; }
}

/// <summary>
/// An operation that runs synchronously.
/// </summary>
public interface ISyncOperation : IOperation
{
}

/// <summary>
/// An operation that runs asynchronously.
/// </summary>
public interface IAsyncOperation : IOperation
{
}

/// <summary>
/// A dynamic list of operations on a node.
/// </summary>
public interface IOperationList
{
    int Count { get; }
    IOperation GetOperation(int index);
}

/// <summary>
/// An operation that is an element of an operation list.
/// </summary>
public interface IListOperation : IOperation
{
    IOperationList List { get; }
    int Index { get; }
}

/// <summary>
/// A synchronous operation field of a node; <c>Operation X</c> runs the node's method <c>DoX</c>.
/// </summary>
public class Operation : ISyncOperation
{
    public Node OwnerNode { get; }
    public int Index { get; }

    public Operation(Node owner, int index)
    {
        OwnerNode = owner;
        Index = index;
    }

    public override string ToString() => OwnerNode.Metadata.FixedOperations[Index].Name ?? "";
}

/// <summary>
/// An asynchronous operation field of a node; <c>AsyncOperation X</c> runs the node's method <c>DoX</c>.
/// </summary>
public class AsyncOperation : IAsyncOperation
{
    public Node OwnerNode { get; }
    public int Index { get; }

    public AsyncOperation(Node owner, int index)
    {
        OwnerNode = owner;
        Index = index;
    }

    public override string ToString() => OwnerNode.Metadata.FixedOperations[Index].Name ?? "";
}

/// <summary>
/// Shared part of the operation lists: the owner, the list index and the elements.
/// </summary>
public abstract class OperationList<TOperation> : IOperationList where TOperation : IListOperation
{
    protected readonly List<TOperation> operations = new();

    public Node OwnerNode { get; }
    public int Index { get; }
    public int Count => operations.Count;

    protected OperationList(Node owner, int listIndex)
    {
        OwnerNode = owner;
        Index = listIndex;
    }

    public TOperation GetOperation(int index) => operations[index];

    IOperation IOperationList.GetOperation(int index) => operations[index];

    public void Clear() => operations.Clear();

    public override string ToString() => OwnerNode.Metadata.DynamicOperations[Index].Name;
}

/// <summary>
/// A list of synchronous operations; each element runs the node's <c>DoX(context, index)</c>.
/// </summary>
public class SyncOperationList : OperationList<SyncOperationList.Operation>
{
    public SyncOperationList(Node owner, int listIndex) : base(owner, listIndex) { }

    public Operation AddOperation()
    {
        var operation = new Operation(this, Count);
        operations.Add(operation);
        return operation;
    }

    public class Operation(SyncOperationList list, int index) : IListOperation, ISyncOperation
    {
        public SyncOperationList List { get; } = list;
        public int Index { get; } = index;
        public Node OwnerNode => List.OwnerNode;
        IOperationList IListOperation.List => List;
    }
}

/// <summary>
/// A list of asynchronous operations; each element runs the node's <c>DoXAsync(context, index)</c>.
/// </summary>
public class AsyncOperationList : OperationList<AsyncOperationList.Operation>
{
    public AsyncOperationList(Node owner, int listIndex) : base(owner, listIndex) { }

    public Operation AddOperation()
    {
        var operation = new Operation(this, Count);
        operations.Add(operation);
        return operation;
    }

    public class Operation(AsyncOperationList list, int index) : IListOperation, IAsyncOperation
    {
        public AsyncOperationList List { get; } = list;
        public int Index { get; } = index;
        public Node OwnerNode => List.OwnerNode;
        IOperationList IListOperation.List => List;
    }
}

/// <summary>
/// A list whose elements are each either synchronous or asynchronous.
/// </summary>
public class MixedOperationList : OperationList<MixedOperationList.Operation>
{
    public MixedOperationList(Node owner, int listIndex) : base(owner, listIndex) { }

    public Operation AddOperation(bool isAsync)
    {
        var operation = isAsync ? new AsyncElement(this, Count) : new Operation(this, Count);
        operations.Add(operation);
        return operation;
    }

    public class Operation(MixedOperationList list, int index) : IListOperation, ISyncOperation
    {
        public MixedOperationList List { get; } = list;
        public int Index { get; } = index;
        public Node OwnerNode => List.OwnerNode;
        public virtual bool IsAsync => false;
        IOperationList IListOperation.List => List;
    }

    private class AsyncElement(MixedOperationList list, int index) : Operation(list, index), IAsyncOperation
    {
        public override bool IsAsync => true;
    }
}

/// <summary>
/// An operation through which an impulse leaves its runtime, to be handled by whatever embeds the
/// group. <see cref="Index"/> tells the embedding which export was reached.
/// </summary>
public abstract class ImpulseExport : Node, IOperation
{
    public int Index { get; set; }

    public Node OwnerNode => this;
}

/// <summary>
/// An export reached through a synchronous call.
/// </summary>
public class CallExport : ImpulseExport, ISyncOperation
{
}

/// <summary>
/// An export reached through an asynchronous call.
/// </summary>
public class AsyncCallExport : ImpulseExport, IAsyncOperation
{
}

/// <summary>
/// An export that only continuations may reach; the embedding continues the flow there.
/// </summary>
public class ContinuationExport : ImpulseExport, ISyncOperation
{
}
