using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution;

/// <summary>
/// A node of an execution runtime, whatever its context type.
/// </summary>
public interface IExecutionNode : INode
{
    bool IsOperationPassthrough(int index);
    ExecutionOperationHandler<T> GetOperationHandler<T>(int index) where T : ExecutionContext;
    AsyncExecutionOperationHandler<T> GetAsyncOperationHandler<T>(int index) where T : ExecutionContext;
    ExecutionOperationHandler<T> GetDynamicOperationHandler<T>(int listIndex, int index) where T : ExecutionContext;
    AsyncExecutionOperationHandler<T> GetDynamicAsyncOperationHandler<T>(int listIndex, int index) where T : ExecutionContext;

    int ValueStoreStartOffset { get; set; }
    int ObjectStoreStartOffset { get; set; }

    int FixedLocalsCount { get; }
    DataClass GetLocalDataClass(int index);
    int GetValueLocalSize(int index);
    void SetLocalOffset(int index, int offset);

    int FixedStoresCount { get; }
    int FixedValueStoresSize { get; }
    int FixedObjectStoresSize { get; }
    DataClass GetStoreDataClass(int index);
    int GetValueStoreSize(int index);
    void SetStoreOffset(int index, int offset);
}

/// <summary>
/// A node that runs in an execution runtime of context <typeparamref name="C"/>; nodes written for a
/// base context run in runtimes of derived contexts too.
/// </summary>
public interface IExecutionNode<in C> : IExecutionNode where C : ExecutionContext
{
    void Evaluate(C context);
    bool CanBeEvaluated { get; }
    short[] GetDefaultStackLayout();

    /// <summary>
    /// The number of slots in the node's stack layout: one for each fixed input and for each element
    /// of an argument list; the elements of input lists the node evaluates itself get none.
    /// </summary>
    int ArgumentCount
    {
        get
        {
            int count = FixedInputCount;
            for (int i = 0; i < DynamicInputCount; i++)
                if (!Metadata.DynamicInputs[i].IsConditional)
                    count += GetInputList(i).Count;
            return count;
        }
    }

    int GetValueInputSize(int index);
    int GetValueOutputSize(int index);
    void GlobalChanged<T>(int index, T value, C context);
    void ListGlobalChanged<T>(int listIndex, int index, T value, C context);
}

/// <summary>
/// A node that runs another group in an execution runtime.
/// </summary>
public interface IExecutionNestedNode : INestedNode
{
    new IExecutionRuntime TargetRuntime { get; }
}

/// <summary>
/// An action node: the node is its own synchronous operation.
/// </summary>
public interface IExecutionOperationNode : ISyncOperation
{
    ExecutionOperationHandler<T> GetHandler<T>() where T : ExecutionContext;
}

/// <summary>
/// An async action node: the node is its own asynchronous operation.
/// </summary>
public interface IExecutionAsyncOperationNode : IAsyncOperation
{
    AsyncExecutionOperationHandler<T> GetAsyncHandler<T>() where T : ExecutionContext;
}

/// <summary>
/// A runtime of another kind whose nodes read outputs of an execution runtime.
/// </summary>
public interface IExecutionRuntimeInterop
{
    /// <summary>
    /// Whether the nodes read from the execution runtime must keep their results in locals, so
    /// they can be evaluated ahead and read later.
    /// </summary>
    bool InputNodesMustBeLocal { get; }
}

/// <summary>
/// What the nodes and the values they pass need from an execution runtime, whatever its context type.
/// </summary>
public interface IExecutionRuntime
{
    NodeGroup Group { get; }
    ValueStack ValueStores { get; }
    ObjectStack ObjectStores { get; }

    T EvaluateValue<T>(IOutput output, ExecutionContext context) where T : unmanaged;
    T EvaluateObject<T>(IOutput output, ExecutionContext context);
    int GetLocalValueMapping(IOutput output);

    void Execute(IOperation operation, ExecutionContext context);
    Task ExecuteAsync(IOperation operation, ExecutionContext context);

    /// <summary>
    /// Runs the action in a stack frame of this runtime.
    /// </summary>
    void RunInFrame(ExecutionContext context, Action action);

    void GlobalChanged<T>(GlobalRef<T> global, T value, ExecutionContext context);
}

/// <summary>
/// Where a local node keeps its result: for a function node (implicit), the slot its result is
/// moved to after it is pushed.
/// </summary>
public readonly struct StaticNodeMapping
{
    public readonly bool isImplicit;
    public readonly DataClass dataClass;
    public readonly int offset;
    public readonly int size;

    public StaticNodeMapping(bool isImplicit, DataClass dataClass, int offset, int size)
    {
        this.isImplicit = isImplicit;
        this.dataClass = dataClass;
        this.offset = offset;
        this.size = size;
    }

    public override string ToString() => isImplicit ? $"{dataClass} at {offset} ({size})" : "Explicit";
}

/// <summary>
/// Runs nodes that pass unmanaged values and objects over a context's stacks.
/// </summary>
/// <remarks>
/// Nodes whose results are read more than once, on demand, from other runtimes, or that write
/// their outputs themselves are local: their results live in slots of the runtime's stack frame,
/// and each has an evaluation sequence of its own. The others are evaluated inline by whoever reads
/// them. The runtime builds all this on first use after the nodes or their connections change.
/// </remarks>
public class ExecutionRuntime<C> : NodeRuntime<IExecutionNode<C>>, IExecutionRuntime where C : ExecutionContext
{
    private bool built;
    private readonly object buildLock = new();
    private readonly HashSet<IExecutionNode<C>> localNodes = new();
    private readonly Dictionary<IExecutionNode<C>, EvaluationSequence<C>> sequences = new();
    private readonly Dictionary<IOutput, int> localMappings = new();
    private readonly Dictionary<IOutput, EvaluationSequence<C>> rootSequences = new();
    private readonly Dictionary<IOperation, SyncOperationSequence<C>> syncSequences = new();
    private readonly Dictionary<IOperation, AsyncOperationSequence<C>> asyncSequences = new();
    private int localValueSize;
    private int localObjectCount;

    /// <summary>
    /// The store area: values nodes keep between executions. Offsets are assigned once per node, so
    /// stored values survive rebuilds.
    /// </summary>
    public ValueStack ValueStores { get; } = new();
    public ObjectStack ObjectStores { get; } = new();

    protected override void Invalidate()
    {
        built = false;
    }

    /// <summary>
    /// Closes a generic node definition over this runtime's context, where its first context-typed
    /// parameter allows it; the other parameters stay open.
    /// </summary>
    public override Type? GetCompatibleNodeType(Type type)
    {
        if (type.ContainsGenericParameters)
        {
            var definition = type.IsGenericTypeDefinition ? type : type.GetGenericTypeDefinition();
            var arguments = type.GetGenericArguments();
            int contextIndex = Array.FindIndex(arguments, a => a.IsGenericParameter
                && a.GetGenericParameterConstraints().Any(c => c.IsClass && typeof(ExecutionContext).IsAssignableFrom(c.IsGenericType ? c.GetGenericTypeDefinition().BaseType : c)));
            if (contextIndex >= 0)
            {
                arguments[contextIndex] = typeof(C);
                try
                {
                    type = definition.MakeGenericType(arguments);
                }
                catch (ArgumentException)
                {
                    return null;
                }
            }
        }
        return IsExecutionNodeOf(type) ? type : null;
    }

    private static bool IsExecutionNodeOf(Type type) => !type.IsAbstract && !type.IsInterface && type.GetInterfaces().Any(i =>
        i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IExecutionNode<>) && i.GetGenericArguments()[0].IsAssignableFrom(typeof(C)));

    // Building

    private void EnsureBuilt()
    {
        if (built)
            return;
        lock (buildLock)
        {
            if (!built)
                Build();
        }
    }

    /// <summary>
    /// Finds the local nodes, builds their evaluation sequences and assigns locals and stores. Runs
    /// by itself on first use after a change; hosts may call it ahead.
    /// </summary>
    public void Build()
    {
        localNodes.Clear();
        sequences.Clear();
        localMappings.Clear();
        rootSequences.Clear();
        syncSequences.Clear();
        asyncSequences.Clear();

        var readers = new Dictionary<IExecutionNode<C>, int>();
        foreach (var runtime in Group.Runtimes)
        {
            bool interop = runtime is IExecutionRuntimeInterop { InputNodesMustBeLocal: true };
            for (int n = 0; n < runtime.NodeCount; n++)
            {
                var node = runtime.GetNodeGeneric(n);
                bool evaluable = node is IExecutionNode<C> { CanBeEvaluated: true };
                for (int i = 0; i < node.InputCount; i++)
                {
                    if (node.GetInputSource(i)?.OwnerNode is not IExecutionNode<C> source || source.Runtime != this)
                        continue;
                    if (runtime != this)
                    {
                        if (interop)
                            localNodes.Add(source);
                    }
                    else if (!evaluable || node.IsInputConditional(i))
                        localNodes.Add(source);
                    else if ((readers[source] = readers.GetValueOrDefault(source) + 1) > 1)
                        localNodes.Add(source);
                }
            }
        }
        foreach (var node in Nodes)
        {
            if (!node.CanBeEvaluated || (node is not IOutput && node.OutputCount > 0))
                localNodes.Add(node);
        }

        // Nodes claimed by two sequences become local too, which may claim more: repeat until settled.
        while (true)
        {
            foreach (var node in Nodes.Where(localNodes.Contains))
                if (!sequences.ContainsKey(node))
                    sequences.Add(node, new EvaluationSequence<C>(this, node, sequences.Count));
            var analysis = new EvaluationAnalysisContext<C>(this, sequences);
            foreach (var sequence in sequences.Values)
                sequence.Analyze(analysis);
            if (analysis.NewLocalNodes.Count == 0)
                break;
            localNodes.UnionWith(analysis.NewLocalNodes);
        }

        localValueSize = 0;
        localObjectCount = 0;
        foreach (var node in Nodes)
        {
            if (localNodes.Contains(node))
            {
                for (int i = 0; i < node.OutputCount; i++)
                {
                    var output = node.GetOutput(i);
                    if (output.OutputDataClass == DataClass.Value)
                    {
                        localMappings[output] = localValueSize;
                        localValueSize += ExecutionHelper.SizeOf(output.OutputType);
                    }
                    else
                        localMappings[output] = localObjectCount++;
                }
            }
            for (int i = 0; i < node.FixedLocalsCount; i++)
            {
                if (node.GetLocalDataClass(i) == DataClass.Value)
                {
                    node.SetLocalOffset(i, localValueSize);
                    localValueSize += node.GetValueLocalSize(i);
                }
                else
                    node.SetLocalOffset(i, localObjectCount++);
            }
            AssignStores(node);
        }

        foreach (var sequence in sequences.Values)
            sequence.Build(new EvaluationBuildContext<C>());
        built = true;
    }

    private void AssignStores(IExecutionNode<C> node)
    {
        if (node.FixedStoresCount == 0 || node.ValueStoreStartOffset != int.MinValue >> 1)
            return;
        node.ValueStoreStartOffset = ValueStores.Top;
        node.ObjectStoreStartOffset = ObjectStores.Top;
        ValueStores.PushZeroes(node.FixedValueStoresSize);
        for (int i = 0; i < node.FixedObjectStoresSize; i++)
            ObjectStores.Push(null);
        int valueOffset = node.ValueStoreStartOffset;
        int objectOffset = node.ObjectStoreStartOffset;
        for (int i = 0; i < node.FixedStoresCount; i++)
        {
            if (node.GetStoreDataClass(i) == DataClass.Value)
            {
                node.SetStoreOffset(i, valueOffset);
                valueOffset += node.GetValueStoreSize(i);
            }
            else
                node.SetStoreOffset(i, objectOffset++);
        }
    }

    public bool IsLocalNode(IExecutionNode<C> node) => localNodes.Contains(node);

    /// <summary>
    /// The evaluation sequence of a local node; null for the others.
    /// </summary>
    public object? GetSequence(IExecutionNode<C> node) => sequences.GetValueOrDefault(node);

    /// <summary>
    /// The slot of a local node's output in the stack frame: a byte offset for values, a slot
    /// index for objects.
    /// </summary>
    public int GetLocalValueMapping(IOutput output)
    {
        if (localMappings.TryGetValue(output, out int offset))
            return offset;
        throw new InvalidOperationException($"Output {output} is not kept in a local");
    }

    public StaticNodeMapping GetStaticNodeMapping(IExecutionNode<C> node)
    {
        if (node is not IOutput output)
            return default;
        bool isValue = output.OutputDataClass == DataClass.Value;
        return new StaticNodeMapping(true, output.OutputDataClass, localMappings[output], isValue ? ExecutionHelper.SizeOf(output.OutputType) : 1);
    }

    // Stack frames and evaluated flags

    public void BeginStackFrame(C context)
    {
        EnsureBuilt();
        var frame = new ExecutionContext.StackFrame
        {
            Runtime = this,
            Previous = context.CurrentFrame,
            ValueBase = context.Values.Top,
            ObjectBase = context.Objects.Top,
            Evaluated = new bool[sequences.Count],
        };
        context.Values.FrameBase = frame.ValueBase;
        context.Objects.FrameBase = frame.ObjectBase;
        context.Values.PushZeroes(localValueSize);
        for (int i = 0; i < localObjectCount; i++)
            context.Objects.Push(null);
        context.CurrentFrame = frame;
    }

    public void EndStackFrame(C context)
    {
        var frame = GetFrame(context);
        context.Values.Reset(frame.ValueBase);
        context.Objects.Reset(frame.ObjectBase);
        context.CurrentFrame = frame.Previous;
        context.Values.FrameBase = frame.Previous?.ValueBase ?? 0;
        context.Objects.FrameBase = frame.Previous?.ObjectBase ?? 0;
    }

    public void RunInFrame(ExecutionContext context, Action action)
    {
        var c = (C)context;
        BeginStackFrame(c);
        try
        {
            action();
        }
        finally
        {
            EndStackFrame(c);
        }
    }

    private bool HasFrame(ExecutionContext context) => context.CurrentFrame?.Runtime == this;

    private ExecutionContext.StackFrame GetFrame(ExecutionContext context) =>
        HasFrame(context) ? context.CurrentFrame! : throw new InvalidOperationException($"The context has no stack frame of {this}");

    public bool IsEvaluated(IExecutionNode<C> node, C context) => GetFrame(context).Evaluated[sequences[node].Index];

    public void MarkEvaluated(IExecutionNode<C> node, C context) => GetFrame(context).Evaluated[sequences[node].Index] = true;

    public bool IsEvaluationDirty(C context) => GetFrame(context).EvaluationDirty;

    public void ClearEvaluatedFlags(C context)
    {
        var frame = GetFrame(context);
        Array.Clear(frame.Evaluated);
        frame.EvaluationDirty = false;
    }

    // Evaluation

    private EvaluationSequence<C> GetEvaluationSequence(IOutput output)
    {
        EnsureBuilt();
        var node = (IExecutionNode<C>)output.OwnerNode;
        if (sequences.TryGetValue(node, out var sequence))
            return sequence;
        lock (rootSequences)
        {
            if (!rootSequences.TryGetValue(output, out sequence))
            {
                sequence = new EvaluationSequence<C>(this, new List<IOutput> { output });
                sequence.Analyze(new EvaluationAnalysisContext<C>(this, sequences));
                sequence.Build(new EvaluationBuildContext<C>());
                rootSequences.Add(output, sequence);
            }
        }
        return sequence;
    }

    /// <summary>
    /// Evaluates an output of a node of this runtime, in the context's stack frame of this runtime
    /// or in a frame of its own.
    /// </summary>
    public T EvaluateValue<T>(IOutput output, C context) where T : unmanaged
    {
        if (!HasFrame(context))
        {
            T result = default;
            RunInFrame(context, () => result = EvaluateValue<T>(output, context));
            return result;
        }
        var layout = context.stackLayout;
        try
        {
            return GetEvaluationSequence(output).EvaluateValue<T>(output, context);
        }
        finally
        {
            context.stackLayout = layout;
        }
    }

    public T EvaluateObject<T>(IOutput output, C context)
    {
        if (!HasFrame(context))
        {
            T result = default!;
            RunInFrame(context, () => result = EvaluateObject<T>(output, context));
            return result;
        }
        var layout = context.stackLayout;
        try
        {
            return GetEvaluationSequence(output).EvaluateObject<T>(output, context);
        }
        finally
        {
            context.stackLayout = layout;
        }
    }

    T IExecutionRuntime.EvaluateValue<T>(IOutput output, ExecutionContext context) => EvaluateValue<T>(output, (C)context);

    T IExecutionRuntime.EvaluateObject<T>(IOutput output, ExecutionContext context) => EvaluateObject<T>(output, (C)context);

    /// <summary>
    /// Evaluates a local node's output into its slot, so that it can be read later without
    /// evaluating, e.g. from other threads.
    /// </summary>
    public void EnsureEvaluated(IOutput output, C context)
    {
        var layout = context.stackLayout;
        GetEvaluationSequence(output).Evaluate(context);
        context.stackLayout = layout;
    }

    // Operations

    private SyncOperationSequence<C> GetSyncSequence(IOperation operation)
    {
        lock (syncSequences)
        {
            if (!syncSequences.TryGetValue(operation, out var sequence))
                syncSequences.Add(operation, sequence = new SyncOperationSequence<C>(this, (ISyncOperation)operation));
            return sequence;
        }
    }

    private AsyncOperationSequence<C> GetAsyncSequence(IOperation operation)
    {
        lock (asyncSequences)
        {
            if (!asyncSequences.TryGetValue(operation, out var sequence))
                asyncSequences.Add(operation, sequence = new AsyncOperationSequence<C>(this, (IAsyncOperation)operation));
            return sequence;
        }
    }

    /// <summary>
    /// Runs the operation and every operation the flow continues with, to the end of the chain.
    /// </summary>
    public void Execute(IOperation operation, C context)
    {
        EnsureBuilt();
        if (!HasFrame(context))
        {
            RunInFrame(context, () => Execute(operation, context));
            return;
        }
        ClearEvaluatedFlags(context);
        bool continuation = false;
        IOperation? current = operation;
        while (current != null)
        {
            if (current is IAsyncOperation)
                throw new InvalidOperationException($"Cannot run the async operation {current.OwnerNode} from a synchronous flow");
            context.ReachedByContinuation = continuation;
            current = GetSyncSequence(current).Execute(context);
            continuation = true;
        }
    }

    /// <summary>
    /// Runs the operation and every operation the flow continues with, awaiting async ones.
    /// </summary>
    public async Task ExecuteAsync(IOperation operation, C context)
    {
        EnsureBuilt();
        bool ownFrame = !HasFrame(context);
        if (ownFrame)
            BeginStackFrame(context);
        try
        {
            ClearEvaluatedFlags(context);
            bool continuation = false;
            IOperation? current = operation;
            while (current != null)
            {
                context.ReachedByContinuation = continuation;
                if (current is IAsyncOperation)
                    current = await GetAsyncSequence(current).ExecuteAsync(context);
                else
                    current = GetSyncSequence(current).Execute(context);
                continuation = true;
            }
        }
        finally
        {
            if (ownFrame)
                EndStackFrame(context);
        }
    }

    void IExecutionRuntime.Execute(IOperation operation, ExecutionContext context) => Execute(operation, (C)context);

    Task IExecutionRuntime.ExecuteAsync(IOperation operation, ExecutionContext context) => ExecuteAsync(operation, (C)context);

    void IExecutionRuntime.GlobalChanged<T>(GlobalRef<T> global, T value, ExecutionContext context)
    {
        var node = (IExecutionNode<C>)global.OwnerNode;
        if (global is ListGlobalRef<T> listGlobal)
            node.ListGlobalChanged(listGlobal.List.Index, listGlobal.Index, value, (C)context);
        else
            node.GlobalChanged(global.Index, value, (C)context);
    }

    public override string ToString() => $"{ReflectionHelper.GetNiceTypeName(GetType())} of {Group}";
}
