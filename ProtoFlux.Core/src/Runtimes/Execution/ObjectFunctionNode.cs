/*
 * Base for single-output nodes that compute a reference-typed result: the node serves as its own
 * output at index 0, and evaluation pushes the result of Compute onto the object stack.
 */
using System;

namespace ProtoFlux.Runtimes.Execution;

public abstract class ObjectFunctionNode<C, T> : ExecutionNode<C>, IObjectOutput<T> where C : ExecutionContext
{
    protected abstract T Compute(C context);
        
    public Node OwnerNode => this;
    public override int OutputCount => 1;
    public Type OutputType => typeof(T);
    public DataClass OutputDataClass => DataClass.Object;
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
        return DataClass.Object;
    }
    public sealed override void Evaluate(C context)
    {
        T result = Compute(context);
        // Inputs are popped only after Compute returns, so they are still on the context while it
        // runs, and the result is pushed after the pop.
        context.PopInputs();
        context.Objects.Push(result);
    }
}
