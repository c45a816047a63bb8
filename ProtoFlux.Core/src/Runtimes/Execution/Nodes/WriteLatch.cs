/*
 * A latch writes one of two values into a variable: DoSet writes the set value and DoReset writes
 * the reset value. WriteLatchBase holds the shared flow: it resolves the variable, evaluates the
 * chosen value and branches on the result of Write. Subclasses decide where the variable and the
 * values come from. Direct latches take the variable from a Reference target, while indirect ones
 * evaluate an object input to get it.
 */
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes;

public abstract class WriteLatchBase<C, T> : VoidNode<C> where C : ExecutionContext
{
    public Continuation OnSet;
    public Continuation OnReset;
    public Continuation OnFail;

    [PossibleContinuations("OnSet", "OnFail")]
    public readonly Operation Set;

    [PossibleContinuations("OnReset", "OnFail")]
    public readonly Operation Reset;

    protected WriteLatchBase()
    {
        // These are built in the constructor because they take the node itself, which a field
        // initializer cannot reference.
        Set = new Operation(this, 0);
        Reset = new Operation(this, 1);
    }

    /// <summary>
    /// A null result makes DoSet and DoReset take OnFail before either value input is evaluated.
    /// </summary>
    protected abstract IVariable<C, T>? GetVariable(C context);
    /// <summary>
    /// The value hooks receive the resolved variable, which is never null by the time they run; the
    /// overrides here ignore it.
    /// </summary>
    protected abstract T GetSetValue(IVariable<C, T> variable, C context);
    protected abstract T GetResetValue(IVariable<C, T> variable, C context);

    public IOperation DoSet(C context)
    {
        IVariable<C, T>? v = GetVariable(context);
        if (v == null)
        {
            return OnFail.Target;
        }
        T value = GetSetValue(v, context);
        // For an int latch with set value 1 and reset value 0, DoSet writes 1 and takes OnSet and
        // DoReset writes 0 and takes OnReset. Either one takes OnFail when Write returns false.
        return v.Write(value, context) ? OnSet.Target : OnFail.Target;
    }

    public IOperation DoReset(C context)
    {
        IVariable<C, T>? v = GetVariable(context);
        if (v == null)
        {
            return OnFail.Target;
        }
        T value = GetResetValue(v, context);
        return v.Write(value, context) ? OnReset.Target : OnFail.Target;
    }
}

[NodeCategory("Actions")]
[NodeName("Write Latch")]
[NodeOverload("Core.WriteLatch")]
public class ValueWriteLatch<C, T> : WriteLatchBase<C, T> where C : ExecutionContext where T : unmanaged
{
    public Reference<IVariable<C, T>> Variable;
    public ValueInput<T> SetValue;
    public ValueInput<T> ResetValue;

    /// <summary>
    /// The variable is whatever the Reference currently targets, with no evaluation, so a null
    /// target leads to OnFail.
    /// </summary>
    protected override IVariable<C, T>? GetVariable(C context)
    {
        return Variable.Target;
    }

    protected override T GetSetValue(IVariable<C, T> variable, C context)
    {
        return SetValue.Evaluate(context);
    }

    protected override T GetResetValue(IVariable<C, T> variable, C context)
    {
        return ResetValue.Evaluate(context);
    }
}

[NodeCategory("Actions")]
[NodeName("Write Latch")]
[NodeOverload("Core.WriteLatch")]
public class ObjectWriteLatch<C, T> : WriteLatchBase<C, T> where C : ExecutionContext
{
    public Reference<IVariable<C, T>> Variable;
    public ObjectInput<T> SetValue;
    public ObjectInput<T> ResetValue;

    protected override IVariable<C, T>? GetVariable(C context)
    {
        return Variable.Target;
    }

    protected override T GetSetValue(IVariable<C, T> variable, C context)
    {
        return SetValue.Evaluate(context);
    }

    protected override T GetResetValue(IVariable<C, T> variable, C context)
    {
        return ResetValue.Evaluate(context);
    }
}

[NodeCategory("Actions/Indirect")]
[NodeName("Indirect Write Latch")]
[NodeOverload("Core.IndirectWriteLatch")]
public class ValueIndirectWriteLatch<C, T> : WriteLatchBase<C, T> where C : ExecutionContext where T : unmanaged
{
    public ObjectInput<IVariable<C, T>> Variable;
    public ValueInput<T> SetValue;
    public ValueInput<T> ResetValue;

    protected override IVariable<C, T>? GetVariable(C context)
    {
        // The variable is evaluated from an input on each DoSet or DoReset, so it can differ
        // between calls.
        return Variable.Evaluate(context, null);
    }

    protected override T GetSetValue(IVariable<C, T> variable, C context)
    {
        return SetValue.Evaluate(context);
    }

    protected override T GetResetValue(IVariable<C, T> variable, C context)
    {
        return ResetValue.Evaluate(context);
    }
}

[NodeCategory("Actions/Indirect")]
[NodeName("Indirect Write Latch")]
[NodeOverload("Core.IndirectWriteLatch")]
public class ObjectIndirectWriteLatch<C, T> : WriteLatchBase<C, T> where C : ExecutionContext
{
    public ObjectInput<IVariable<C, T>> Variable;
    public ObjectInput<T> SetValue;
    public ObjectInput<T> ResetValue;

    protected override IVariable<C, T>? GetVariable(C context)
    {
        return Variable.Evaluate(context, null);
    }

    protected override T GetSetValue(IVariable<C, T> variable, C context)
    {
        return SetValue.Evaluate(context);
    }

    protected override T GetResetValue(IVariable<C, T> variable, C context)
    {
        return ResetValue.Evaluate(context);
    }
}

// Wrapper nodes

public class ValueWriteLatch<T> : ValueWriteLatch<ExecutionContext, T> where T : unmanaged
{
}

/// <summary>
/// Binds the context to ExecutionContext, so the latch needs only a value type argument.
/// </summary>
public class ObjectWriteLatch<T> : ObjectWriteLatch<ExecutionContext, T>
{
}

public class ValueIndirectWriteLatch<T> : ValueIndirectWriteLatch<ExecutionContext, T> where T : unmanaged
{
}

public class ObjectIndirectWriteLatch<T> : ObjectIndirectWriteLatch<ExecutionContext, T>
{
}
