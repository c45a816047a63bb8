using System;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.DSP;

/// <summary>
/// A node that processes whole buffers; its buffer inputs and outputs are listed by the DSP metadata.
/// </summary>
public interface IDSP_Node : INode
{
    bool HasExecutionEntryPoints { get; }
    int InputBufferCount { get; }
    int OutputBufferCount { get; }
    IOutput? GetInputBufferSource(int index);
    bool IsInputBufferConditional(int index);

    /// <summary>
    /// Marks in <paramref name="mask"/> the conditional buffer inputs the node needs for this run.
    /// </summary>
    void Collect(DSP_BuildContext context, Span<bool> mask);
}

public interface IDSP_Node<B, C> : IDSP_Node where B : DSP_Buffer where C : DSP_Context<B, C>
{
    /// <summary>
    /// Reads the input buffers of the context and fills its output buffers.
    /// </summary>
    void Process(C context);
}

/// <summary>
/// Receives a computed result buffer with the index of the output it was requested for.
/// </summary>
public delegate void DSP_ResultHandler<B>(int resultIndex, B buffer);

/// <summary>
/// One step of a DSP sequence: processes its node, then hands the output buffers to the sequences
/// and results that depend on them, and to the next step.
/// </summary>
public abstract class DSP_Action<TNode, TSequence, TContext, TBuffer, TAction>
    where TNode : class, IDSP_Node<TBuffer, TContext>
    where TSequence : DSP_Sequence<TNode, TSequence, TContext, TBuffer, TAction>
    where TContext : DSP_Context<TBuffer, TContext>
    where TBuffer : DSP_Buffer
    where TAction : DSP_Action<TNode, TSequence, TContext, TBuffer, TAction>
{
    private readonly System.Collections.Generic.List<(TSequence target, int inputIndex, int outputIndex)> dependencies = new();
    private readonly System.Collections.Generic.List<(int outputIndex, int resultIndex)> results = new();
    private int inputIndex = -1;
    private int outputIndex = -1;

    public TNode Node { get; }

    protected DSP_Action(TNode node)
    {
        Node = node;
    }

    /// <summary>
    /// Links this step's input to the output of the step before it; -1, -1 for the first step.
    /// </summary>
    public void MapInputOutput(int inputIndex, int outputIndex)
    {
        this.inputIndex = inputIndex;
        this.outputIndex = outputIndex;
    }

    /// <summary>
    /// Hands a copy of an output to an input of another sequence each time this step runs.
    /// </summary>
    public void RequestDepedency(TSequence target, int inputIndex, int outputIndex) => dependencies.Add((target, inputIndex, outputIndex));

    /// <summary>
    /// Reports a copy of an output as a result each time this step runs.
    /// </summary>
    public void RequestResultDependency(int outputIndex, int resultIndex) => results.Add((outputIndex, resultIndex));

    public void Execute(TContext context, TAction? next)
    {
        Node.Process(context);

        // An output the node did not produce is handed on as null.
        foreach (var (target, targetInput, output) in dependencies)
        {
            if (target.SetDependency(targetInput, CloneOutput(context, output)!))
                target.ScheduleRun(context.CloneContext());
        }
        foreach (var (output, result) in results)
            context.SetResult(result, CloneOutput(context, output)!);

        if (next != null && context.TryGetOutputBuffer(next.outputIndex) != null)
            context.RemapBuffersAndRecycle(next.outputIndex, next.inputIndex);
        else if (next != null)
            context.RecycleBuffers();
        else
            context.RecycleContext();
    }

    private static TBuffer? CloneOutput(TContext context, int output) =>
        context.TryGetOutputBuffer(output) is TBuffer buffer ? context.CloneBuffer(buffer) : null;
}
