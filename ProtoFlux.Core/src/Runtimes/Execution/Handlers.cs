using System;
using System.Collections.Concurrent;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution;

/// <summary>
/// Runs an operation and returns the operation the flow continues with, or null to stop.
/// </summary>
public delegate IOperation? ExecutionOperationHandler<in C>(C context);

public delegate Task<IOperation?> AsyncExecutionOperationHandler<in C>(C context);

public delegate void VoidExecutionOperationHandler<in C>(C context);

public delegate Task AsyncVoidExecutionOperationHandler<in C>(C context);

/// <summary>
/// Runs the element with this index of an operation list.
/// </summary>
public delegate IOperation? ExecutionListOperationHandler<in C>(C context, int index);

public delegate Task<IOperation?> AsyncExecutionListOperationHandler<in C>(C context, int index);

public delegate void ExecutionGlobalRefHandler<in C, in T>(T value, C context);

public delegate void ExecutionGlobalRefListHandler<in C, in T>(int index, T value, C context);

/// <summary>
/// Lets an operation method that returns nothing serve as a handler; the flow stops after it.
/// </summary>
public class VoidExecutionOperationWrapper<C> where C : ExecutionContext
{
    public VoidExecutionOperationHandler<C> Handler { get; }

    public VoidExecutionOperationWrapper(VoidExecutionOperationHandler<C> handler)
    {
        Handler = handler;
    }

    public IOperation? Run(C context)
    {
        Handler(context);
        return null;
    }
}

/// <summary>
/// Lets an async operation method that returns no operation serve as a handler.
/// </summary>
public class AsyncVoidExecutionOperationWrapper<C> where C : ExecutionContext
{
    public AsyncVoidExecutionOperationHandler<C> Handler { get; }

    public AsyncVoidExecutionOperationWrapper(AsyncVoidExecutionOperationHandler<C> handler)
    {
        Handler = handler;
    }

    public async Task<IOperation?> RunAsync(C context)
    {
        await Handler(context);
        return null;
    }
}

/// <summary>
/// Binds the element index of an operation list to its list handler.
/// </summary>
internal class ExecutionListOperationWrapper<C> where C : ExecutionContext
{
    public int Index { get; }
    public ExecutionListOperationHandler<C> Handler { get; }

    public ExecutionListOperationWrapper(ExecutionListOperationHandler<C> handler, int index)
    {
        Handler = handler;
        Index = index;
    }

    public IOperation? Execute(C context) => Handler(context, Index);
}

public static class ExecutionHelper
{
    static readonly ConcurrentDictionary<Type, int> sizes = new();
    static readonly MethodInfo sizeOf = typeof(Unsafe).GetMethod(nameof(Unsafe.SizeOf))!;

    /// <summary>
    /// The number of bytes an unmanaged value of the type takes on the value stack.
    /// </summary>
    public static int SizeOf(Type type) => sizes.GetOrAdd(type, t => (int)sizeOf.MakeGenericMethod(t).Invoke(null, null)!);
}

/// <summary>
/// Thrown by loops when the context asks for the execution to be aborted.
/// </summary>
public class ExecutionAbortedException : Exception
{
    public NodeRuntime Runtime { get; }
    public INode Node { get; }
    public IOperation? Target { get; }
    public bool IsAsync { get; }

    public ExecutionAbortedException(NodeRuntime runtime, INode node, IOperation? target, bool isAsync)
        : this(runtime, node, target, isAsync, $"Execution aborted at {node}")
    {
    }

    public ExecutionAbortedException(NodeRuntime runtime, INode node, IOperation? target, bool isAsync, string message) : base(message)
    {
        Runtime = runtime;
        Node = node;
        Target = target;
        IsAsync = isAsync;
    }
}

/// <summary>
/// Marks an input of a node in another runtime that reads an output of an execution runtime.
/// </summary>
public class ExecutionInputAttribute : CrossRuntimeInputAttribute
{
    public override bool IsValidTargetRuntime(NodeRuntime runtime) => runtime is IExecutionRuntime;
}
