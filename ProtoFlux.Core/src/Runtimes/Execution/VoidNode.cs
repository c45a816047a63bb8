/*
 * Base for evaluable nodes with no single result: Evaluate runs ComputeOutputs, then pops the
 * inputs; subclasses must override ComputeOutputs or evaluation throws.
 */
using System;

namespace ProtoFlux.Runtimes.Execution;

public abstract class VoidNode<C> : ExecutionNode<C> where C : ExecutionContext
{
    public override bool CanBeEvaluated => true;
    
    public override void Evaluate(C context)
    {
        ComputeOutputs(context);
        context.PopInputs();
    }

    protected virtual void ComputeOutputs(C context)
    {
        throw new NotImplementedException($"Method Compute() is not implemented on derived type {GetType()}");
    }
}
