using System;
using System.Collections.Generic;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution;

/// <summary>
/// One step of an evaluation sequence: the node to evaluate and where its inputs are.
/// </summary>
internal readonly struct EvaluationAction<C> where C : ExecutionContext
{
    public readonly IExecutionNode<C> node;
    public readonly StackLayout? stackLayout;

    public EvaluationAction(IExecutionNode<C> node, short[]? stackLayout, short valueSize, short objectCount)
    {
        this.node = node;
        this.stackLayout = stackLayout == null && valueSize == 0 && objectCount == 0 ? null : new StackLayout(stackLayout, valueSize, objectCount);
    }

    public EvaluationAction(IExecutionNode<C> node) : this(node, null, 0, 0)
    {
    }
}

/// <summary>
/// Records which sequence evaluates which node while the sequences are analyzed; a node that two
/// sequences need, or that is evaluated on demand, must keep its result in a local.
/// </summary>
internal class EvaluationAnalysisContext<C> where C : ExecutionContext
{
    private readonly ExecutionRuntime<C> runtime;
    private readonly Dictionary<IExecutionNode<C>, EvaluationSequence<C>> claims;

    public HashSet<IExecutionNode<C>> NewLocalNodes { get; } = new();

    public EvaluationAnalysisContext(ExecutionRuntime<C> runtime, Dictionary<IExecutionNode<C>, EvaluationSequence<C>> ownSequences)
    {
        this.runtime = runtime;
        claims = new(ownSequences);
    }

    /// <summary>
    /// Claims the node for the sequence; true when it was already claimed, so it is not walked again.
    /// </summary>
    public bool MarkNodeEvaluated(IExecutionNode<C> node, EvaluationSequence<C> sequence, bool isConditional)
    {
        if (isConditional && !runtime.IsLocalNode(node))
            NewLocalNodes.Add(node);
        if (claims.TryGetValue(node, out var owner))
        {
            if (owner != sequence && !runtime.IsLocalNode(node))
                NewLocalNodes.Add(node);
            return true;
        }
        claims.Add(node, sequence);
        return false;
    }
}

/// <summary>
/// Records the local nodes a sequence has already built a step for.
/// </summary>
internal class EvaluationBuildContext<C> where C : ExecutionContext
{
    private readonly HashSet<IExecutionNode<C>> built = new();

    /// <summary>
    /// True when the node was built already.
    /// </summary>
    public bool MarkEvaluated(IExecutionNode<C> node) => !built.Add(node);
}

/// <summary>
/// Pushes the value of an input that nothing is connected to.
/// </summary>
internal sealed class PushValue<C, T> : ExecutionNode<C> where C : ExecutionContext where T : unmanaged
{
    private readonly T value;

    public PushValue(T value)
    {
        this.value = value;
    }

    public override bool CanBeEvaluated => true;

    public override void Evaluate(C context) => context.Values.Push(value);

    public override string ToString() => $"PushValue ({value})";
}

internal sealed class PushObject<C, T> : ExecutionNode<C> where C : ExecutionContext
{
    private readonly T value;

    public PushObject(T value)
    {
        this.value = value;
    }

    public override bool CanBeEvaluated => true;

    public override void Evaluate(C context) => context.Objects.Push(value);

    public override string ToString() => $"PushObject ({value})";
}

/// <summary>
/// Pushes a copy of a local value onto the stack.
/// </summary>
internal sealed class LoadValueFromLocal<C> : ExecutionNode<C> where C : ExecutionContext
{
    public int Size { get; }
    public int Offset { get; }

    public LoadValueFromLocal(int size, int offset)
    {
        Size = size;
        Offset = offset;
    }

    public override bool CanBeEvaluated => true;

    public override void Evaluate(C context) => context.Values.PushCopy(Offset, Size);
}

internal sealed class LoadObjectFromLocal<C> : ExecutionNode<C> where C : ExecutionContext
{
    public int Size { get; }
    public int Offset { get; }

    public LoadObjectFromLocal(int size, int offset)
    {
        Size = size;
        Offset = offset;
    }

    public override bool CanBeEvaluated => true;

    public override void Evaluate(C context)
    {
        for (int i = 0; i < Size; i++)
            context.Objects.Push(context.Objects.Read<object>(Offset + i));
    }
}

/// <summary>
/// Moves the result a local function node pushed into its local slot.
/// </summary>
internal sealed class PopToLocal<C> : ExecutionNode<C> where C : ExecutionContext
{
    public StaticNodeMapping Mapping { get; }

    public PopToLocal(in StaticNodeMapping mapping)
    {
        Mapping = mapping;
    }

    public override bool CanBeEvaluated => true;

    public override void Evaluate(C context)
    {
        if (Mapping.dataClass == DataClass.Value)
            context.Values.PopTo(Mapping.offset, Mapping.size);
        else
            context.Objects.Write(Mapping.offset, context.Objects.Pop<object>());
    }
}

/// <summary>
/// Runs the sequence of a local node, which leaves its results in locals.
/// </summary>
internal sealed class EvaluateSequence<C> : ExecutionNode<C> where C : ExecutionContext
{
    public EvaluationSequence<C> Sequence { get; }

    public EvaluateSequence(EvaluationSequence<C> sequence)
    {
        Sequence = sequence;
    }

    public override bool CanBeEvaluated => true;

    public override void Evaluate(C context) => Sequence.Evaluate(context);

    public override string ToString() => $"EvaluateSequence ({Sequence})";
}
