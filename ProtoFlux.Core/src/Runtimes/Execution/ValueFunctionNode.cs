/*
 * Base for single-output nodes that compute an unmanaged value: the node serves as its own output
 * at index 0, and evaluation pushes the result of Compute onto the value stack.
 */
using System;

namespace ProtoFlux.Runtimes.Execution;

public abstract class ValueFunctionNode<C, T> : ExecutionNode<C>, IValueOutput<T> where C : ExecutionContext where T : unmanaged
{
    protected abstract T Compute(C context);
        
    public Node OwnerNode => this;
    public override int OutputCount => 1;
    public Type OutputType => typeof(T);
    public DataClass OutputDataClass => DataClass.Value;
    public override bool CanBeEvaluated => true;
    public override IOutput GetOutput(int index)
    {
        if (index != 0) throw new ArgumentOutOfRangeException(nameof(index));
        return this;
    }
    public override Type GetOutputType(int index)
    {
        if (index != 0) throw new ArgumentOutOfRangeException(nameof(index));
        return typeof(T);
    }
    public override DataClass GetOutputTypeClass(int index)
    {
        if (index != 0) throw new ArgumentOutOfRangeException(nameof(index));
        return DataClass.Value;
    }
    public sealed override void Evaluate(C context)
    {
        T result = Compute(context);
        // Inputs are popped only after Compute returns, so they are still on the context while it
        // runs, and the result is pushed after the pop.
        context.PopInputs();
        context.Values.Push(result);
    }
}
