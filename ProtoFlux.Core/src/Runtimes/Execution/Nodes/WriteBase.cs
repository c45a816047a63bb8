/*
 * Two indirect write nodes build on WriteBase by overriding GetVariable and GetValue. The target
 * variable comes from an object input evaluated at run time, and the value comes from a value
 * input or an object input. Four wrapper classes bind the context type to ExecutionContext, so
 * each needs only the value type argument.
 */
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes;

[NodeCategory("Actions/Indirect")]
[NodeName("Indirect Write")]
[NodeOverload("Core.IndirectWrite")]
public class ValueIndirectWrite<C, T> : WriteBase<C, T> where C : ExecutionContext where T : unmanaged
{
    public ObjectInput<IVariable<C, T>> Variable;
    public ValueInput<T> Value;

    /// <summary>
    /// This override is sealed, so the wrappers and any other subclass keep this input-driven
    /// lookup of the variable.
    /// </summary>
    protected sealed override IVariable<C, T> GetVariable(C context)
    {
        return Variable.Evaluate(context, null);
    }

    /// <summary>
    /// The variable argument is ignored; the written value depends only on the Value input.
    /// </summary>
    protected sealed override T GetValue(IVariable<C, T> variable, C context)
    {
        return Value.Evaluate(context);
    }
}

[NodeCategory("Actions/Indirect")]
[NodeName("Indirect Write")]
[NodeOverload("Core.IndirectWrite")]
public class ObjectIndirectWrite<C, T> : WriteBase<C, T> where C : ExecutionContext
{
    public ObjectInput<IVariable<C, T>> Variable;
    public ObjectInput<T> Value;

    protected sealed override IVariable<C, T> GetVariable(C context)
    {
        return Variable.Evaluate(context, null);
    }

    protected sealed override T GetValue(IVariable<C, T> variable, C context)
    {
        return Value.Evaluate(context);
    }
}

// Convenience Wrapper Nodes

public class ValueWrite<T> : ValueWrite<ExecutionContext, T> where T : unmanaged
{
}

public class ObjectWrite<T> : ObjectWrite<ExecutionContext, T>
{
}

public class ValueIndirectWrite<T> : ValueIndirectWrite<ExecutionContext, T> where T : unmanaged
{
}

public class ObjectIndirectWrite<T> : ObjectIndirectWrite<ExecutionContext, T>
{
}
