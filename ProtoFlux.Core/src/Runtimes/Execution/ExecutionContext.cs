using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution;

/// <summary>
/// The state of one execution: the value stack (unmanaged values, in bytes) and the object stack,
/// with the stack frames of the runtimes running on it.
/// </summary>
/// <remarks>
/// Offsets below zero count back from the top of a stack; offsets of zero and above address the
/// locals of the current stack frame.
/// </remarks>
public class ExecutionContext
{
    public readonly ValueStack Values = new();
    public readonly ObjectStack Objects = new();

    /// <summary>
    /// Where the inputs of the node being evaluated are found.
    /// </summary>
    public StackLayout? stackLayout;

    /// <summary>
    /// Set by the host to make running loops stop with an <see cref="ExecutionAbortedException"/>.
    /// </summary>
    public bool AbortExecution { get; set; }

    /// <summary>
    /// The impulse export a continuation reached last; -1 when none was.
    /// </summary>
    public int ImpulseExport { get; set; } = -1;

    internal StackFrame? CurrentFrame;

    /// <summary>
    /// Set by the operation runner: whether the operation running now was reached through a
    /// continuation rather than called.
    /// </summary>
    internal bool ReachedByContinuation;

    private Dictionary<object, object?>? globals;

    /// <summary>
    /// Pops the arguments of the node being evaluated, once it has read them.
    /// </summary>
    public void PopInputs()
    {
        if (stackLayout == null)
            return;
        Values.Drop(stackLayout.ValueSize);
        Objects.Drop(stackLayout.ObjectCount);
    }

    /// <summary>
    /// Records that something was written, so results evaluated so far are evaluated again.
    /// </summary>
    internal void MarkEvaluationDirty()
    {
        if (CurrentFrame != null)
            CurrentFrame.EvaluationDirty = true;
    }

    /// <summary>
    /// Runs the async impulse export with this index; the plain context has nothing embedding it.
    /// </summary>
    public virtual Task InvokeAsyncImpulseExport(int index) =>
        throw new InvalidOperationException($"No group embeds this execution, impulse export {index} cannot be invoked");

    /// <summary>
    /// Stores the value of a global reference; false when the value is refused.
    /// </summary>
    public virtual bool WriteGlobal<T>(GlobalRef<T> global, T value)
    {
        globals ??= new();
        globals[global] = value;
        return true;
    }

    /// <summary>
    /// The last value written to a global reference, or its <see cref="DefaultValueAttribute"/>
    /// value, or the default of its type.
    /// </summary>
    public virtual T ReadGlobal<T>(GlobalRef<T> global)
    {
        if (globals != null && globals.TryGetValue(global, out var value))
            return (T)value!;
        var metadata = global.OwnerNode.Metadata;
        var fixedGlobal = global is ListGlobalRef<T> ? null : metadata.FixedGlobalRefs[global.Index];
        return fixedGlobal?.DefaultValue is T defaultValue ? defaultValue : default!;
    }

    /// <summary>
    /// A stack frame of a runtime: where its locals start and what the stacks held before it.
    /// </summary>
    internal sealed class StackFrame
    {
        public IExecutionRuntime Runtime = null!;
        public StackFrame? Previous;
        public int ValueBase;
        public int ObjectBase;
        public bool[] Evaluated = Array.Empty<bool>();
        public bool EvaluationDirty;
    }
}

/// <summary>
/// Where the inputs of one evaluation step are: an offset per input, and how much the step pops.
/// </summary>
public sealed class StackLayout
{
    private readonly short[] offsets;
    public short ValueSize { get; }
    public short ObjectCount { get; }

    public StackLayout(short[]? offsets, short valueSize, short objectCount)
    {
        this.offsets = offsets ?? Array.Empty<short>();
        ValueSize = valueSize;
        ObjectCount = objectCount;
    }

    public short this[int index] => offsets[index];

    public override string ToString() => $"[{string.Join(", ", offsets)}] pops {ValueSize} bytes, {ObjectCount} objects";
}

/// <summary>
/// A stack of unmanaged values, stored as bytes.
/// </summary>
public sealed class ValueStack
{
    private byte[] buffer = new byte[4096];

    /// <summary>
    /// The number of bytes on the stack.
    /// </summary>
    public int Top { get; private set; }

    /// <summary>
    /// Where offsets of zero and above start.
    /// </summary>
    public int FrameBase { get; internal set; }

    private int Address(int offset) => offset < 0 ? Top + offset : FrameBase + offset;

    private void Ensure(int size)
    {
        if (Top + size > buffer.Length)
            Array.Resize(ref buffer, Math.Max(buffer.Length * 2, Top + size));
    }

    public void Push<T>(T value) where T : unmanaged
    {
        int size = Unsafe.SizeOf<T>();
        Ensure(size);
        Unsafe.WriteUnaligned(ref buffer[Top], value);
        Top += size;
    }

    public T Pop<T>() where T : unmanaged
    {
        Top -= Unsafe.SizeOf<T>();
        return Unsafe.ReadUnaligned<T>(ref buffer[Top]);
    }

    public T Read<T>(int offset) where T : unmanaged => Unsafe.ReadUnaligned<T>(ref buffer[Address(offset)]);

    public void Write<T>(int offset, T value) where T : unmanaged => Unsafe.WriteUnaligned(ref buffer[Address(offset)], value);

    /// <summary>
    /// A reference to the value in place; valid until the stack grows.
    /// </summary>
    public ref T Access<T>(int offset) where T : unmanaged => ref Unsafe.As<byte, T>(ref buffer[Address(offset)]);

    /// <summary>
    /// Pushes a copy of the bytes at an offset.
    /// </summary>
    public void PushCopy(int offset, int size)
    {
        Ensure(size);
        int address = Address(offset);
        Buffer.BlockCopy(buffer, address, buffer, Top, size);
        Top += size;
    }

    /// <summary>
    /// Moves the bytes on top of the stack to an offset.
    /// </summary>
    public void PopTo(int offset, int size)
    {
        Top -= size;
        Buffer.BlockCopy(buffer, Top, buffer, Address(offset), size);
    }

    /// <summary>
    /// Pushes zeroed bytes.
    /// </summary>
    public void PushZeroes(int size)
    {
        Ensure(size);
        Array.Clear(buffer, Top, size);
        Top += size;
    }

    public void Drop(int size) => Top -= size;

    internal void Reset(int top) => Top = top;
}

/// <summary>
/// A stack of objects, one slot each.
/// </summary>
public sealed class ObjectStack
{
    private object?[] slots = new object?[256];

    public int Top { get; private set; }

    public int FrameBase { get; internal set; }

    private int Address(int offset) => offset < 0 ? Top + offset : FrameBase + offset;

    public void Push(object? value)
    {
        if (Top == slots.Length)
            Array.Resize(ref slots, slots.Length * 2);
        slots[Top++] = value;
    }

    public T Pop<T>()
    {
        var value = slots[--Top];
        slots[Top] = null;
        return (T)value!;
    }

    public T Read<T>(int offset) => (T)slots[Address(offset)]!;

    public void Write(int offset, object? value) => slots[Address(offset)] = value;

    public void Drop(int count)
    {
        for (int i = 0; i < count; i++)
            slots[--Top] = null;
    }

    internal void Reset(int top)
    {
        while (Top > top)
            slots[--Top] = null;
    }
}

/// <summary>
/// A context of a host that keeps changes, events and the path of nested groups being run.
/// </summary>
public abstract class ExtendedExecutionContext<C> : ExecutionContext where C : ExtendedExecutionContext<C>
{
    /// <summary>
    /// Receives the outputs that change, to run the nodes listening to them.
    /// </summary>
    public ExecutionChangesDispatcher<C>? Changes { get; set; }

    /// <summary>
    /// Runs events that the nodes schedule.
    /// </summary>
    public ExecutionEventDispatcher<C>? Events { get; set; }

    /// <summary>
    /// The root runtime being run and the nested nodes entered from it.
    /// </summary>
    public IExecutionRuntime? RootRuntime { get; set; }

    public NodeContextPath ContextPath { get; set; }

    public NodeContextPath CaptureContextPath() => ContextPath;

    public NodeContextPath CaptureContextPath(out IExecutionRuntime rootRuntime)
    {
        rootRuntime = RootRuntime!;
        return ContextPath;
    }

    /// <summary>
    /// Whether the context runs the given path of the given root runtime.
    /// </summary>
    public bool IsCurrentPath(IExecutionRuntime rootRuntime, NodeContextPath path) => RootRuntime == rootRuntime && ContextPath.Equals(path);

    public void GetEventDispatcher(out ExecutionEventDispatcher<C> dispatcher) => dispatcher = Events!;

    public void GetEventDispatcher<D>(out D dispatcher) where D : ExecutionEventDispatcher<C> => dispatcher = (D)Events!;
}

/// <summary>
/// A node that reacts when outputs it reads change.
/// </summary>
public interface IExecutionChangeListener<C> where C : ExecutionContext
{
    void Changed(C context);
}

/// <summary>
/// A node that is told when a scope (a host object running its group) starts or stops using it.
/// </summary>
public interface IScopeEventListener<C> where C : ExecutionContext
{
    void AddedToScope(C context);
    void RemovedFromScope(C context);
}

public delegate void DisplayHandler<C, T>(T value, C context);

public delegate void ImpulseDisplayHandler<C>(C context);

public delegate void NodeEventHandler<C>(C context, object? data);

/// <summary>
/// Collects changed outputs and runs <see cref="IExecutionChangeListener{C}.Changed"/> on the nodes
/// of the group that listen to them, found through the group's change tracking.
/// </summary>
public class ExecutionChangesDispatcher<C> where C : ExtendedExecutionContext<C>
{
    private readonly NodeGroup group;
    private readonly Func<C> createContext;
    private readonly SortedSet<ElementPath<INode>> changed = new();
    private bool dispatching;

    public ExecutionChangesDispatcher(NodeGroup group, Func<C> createContext)
    {
        this.group = group;
        this.createContext = createContext;
    }

    /// <summary>
    /// Marks the listeners of the output as changed and runs them, unless a dispatch is already
    /// running, which then picks them up.
    /// </summary>
    public void OutputChanged(ElementPath<IOutput> output)
    {
        group.RebuildChangeTrackingData();
        group.OutputChanged(output, changed);
        if (!dispatching)
            Dispatch();
    }

    private void Dispatch()
    {
        dispatching = true;
        try
        {
            while (changed.Count > 0)
            {
                var node = changed.Min;
                changed.Remove(node);
                if (node.element is not IExecutionChangeListener<C> listener)
                    continue;
                var context = createContext();
                context.Changes = this;
                context.ContextPath = node.path;
                var runtime = (IExecutionRuntime)node.element.Runtime;
                context.RootRuntime ??= runtime;
                runtime.RunInFrame(context, () => listener.Changed(context));
            }
        }
        finally
        {
            dispatching = false;
        }
    }
}

/// <summary>
/// Queues events that nodes schedule for the context path they captured, and runs them through the
/// host's handler.
/// </summary>
public class ExecutionEventDispatcher<C> where C : ExecutionContext
{
    private readonly Action<NodeContextPath, Action<C>> run;
    private readonly List<(NodeContextPath path, Action<C> action, bool cleanup)> queue = new();
    private bool dispatching;

    /// <param name="run">Runs an action in a context of the given path.</param>
    public ExecutionEventDispatcher(Action<NodeContextPath, Action<C>> run)
    {
        this.run = run;
    }

    public int PendingCount => queue.Count;

    /// <summary>
    /// Queues the handler; with <paramref name="runImmediatelyIfPossible"/> it runs at once unless
    /// events are being dispatched. Events registered for cleanup are dropped by <see cref="Clear"/>.
    /// </summary>
    public void ScheduleEvent(NodeContextPath path, Action<C> handler, bool runImmediatelyIfPossible = false, bool registerForCleanup = false)
    {
        if (runImmediatelyIfPossible && !dispatching)
            run(path, handler);
        else
            queue.Add((path, handler, registerForCleanup));
    }

    public void ScheduleEvent(NodeContextPath path, NodeEventHandler<C> handler, object? data, bool runImmediatelyIfPossible = false) =>
        ScheduleEvent(path, c => handler(c, data), runImmediatelyIfPossible);

    /// <summary>
    /// Runs the queued events, including ones they schedule.
    /// </summary>
    public void DispatchEvents()
    {
        dispatching = true;
        try
        {
            while (queue.Count > 0)
            {
                var (path, action, _) = queue[0];
                queue.RemoveAt(0);
                run(path, action);
            }
        }
        finally
        {
            dispatching = false;
        }
    }

    public void Clear() => queue.RemoveAll(e => e.cleanup);
}
