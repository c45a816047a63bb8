using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes;

/// <summary>
/// Base for write nodes: resolves a variable, writes a value to it and continues through OnWritten,
/// or through OnFail when there is no variable or it refuses the value.
/// </summary>
public abstract class WriteBase<C, T> : ActionNode<C> where C : ExecutionContext
{
    public Continuation OnWritten;
    public Continuation OnFail;

    /// <summary>
    /// May return null when no variable is connected.
    /// </summary>
    protected abstract IVariable<C, T>? GetVariable(C context);
    protected abstract T GetValue(IVariable<C, T> variable, C context);

    protected override IOperation Run(C context)
    {
        IVariable<C, T>? variable = GetVariable(context);
        if (variable == null)
            return OnFail.Target;
        return variable.Write(GetValue(variable, context), context) ? OnWritten.Target : OnFail.Target;
    }
}

/// <summary>
/// Writes a value to the variable it references.
/// </summary>
[NodeCategory("Actions")]
[NodeName("Write")]
[NodeOverload("Core.Write")]
public class ValueWrite<C, T> : WriteBase<C, T> where C : ExecutionContext where T : unmanaged
{
    public Reference<IVariable<C, T>> Variable;
    public ValueInput<T> Value;

    protected sealed override IVariable<C, T>? GetVariable(C context) => Variable.Target;

    protected sealed override T GetValue(IVariable<C, T> variable, C context) => Value.Evaluate(context);
}

[NodeCategory("Actions")]
[NodeName("Write")]
[NodeOverload("Core.Write")]
public class ObjectWrite<C, T> : WriteBase<C, T> where C : ExecutionContext
{
    public Reference<IVariable<C, T>> Variable;
    public ObjectInput<T> Value;

    protected sealed override IVariable<C, T>? GetVariable(C context) => Variable.Target;

    protected sealed override T GetValue(IVariable<C, T> variable, C context) => Value.Evaluate(context);
}

/// <summary>
/// Makes a referenced node readable as an output, for inputs that expect a node interface.
/// </summary>
public class ReferenceToOutput<T> : ObjectFunctionNode<ExecutionContext, T>
{
    public Reference<T> Reference;

    protected override T Compute(ExecutionContext context) => Reference.Target;
}
