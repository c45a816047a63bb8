/*
 * Two action nodes write an evaluated input, either unmanaged or object, into a global through a
 * GlobalRef. They go to OnWritten or OnFail depending on the bool that Write returns.
 */
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes;

[NodeCategory("Core")]
[NodeName("Write Global")]
[NodeOverload("Core.WriteGlobal")]
public class WriteValueToGlobal<C, T> : ActionNode<C> where C : ExecutionContext where T : unmanaged
{
    public readonly GlobalRef<T> Global;
    public ValueInput<T> Value;
    public Continuation OnWritten;
    public Continuation OnFail;

    public WriteValueToGlobal()
    {
        // The GlobalRef is built in the constructor because it takes the node itself, and a field
        // initializer cannot refer to this.
        Global = new(this, 0);
    }

    protected override IOperation Run(C context)
    {
        bool success = Global.Write(Value.Evaluate(context), context);
        return success ? OnWritten.Target : OnFail.Target;
    }

    private void OnGlobalChanged(T value, C context)
    {
    }
}

[NodeCategory("Core")]
[NodeName("Write Global")]
[NodeOverload("Core.WriteGlobal")]
public class WriteObjectToGlobal<C, T> : ActionNode<C> where C : ExecutionContext
{
    public readonly GlobalRef<T> Global;
    public ObjectInput<T> Value;
    public Continuation OnWritten;
    public Continuation OnFail;

    public WriteObjectToGlobal()
    {
        Global = new GlobalRef<T>(this, 0);
    }

    protected override IOperation Run(C context)
    {
        // An object value is passed to Write without a null check, so a null input is handed to
        // the global unchanged.
        bool success = Global.Write(Value.Evaluate(context), context);
        return success ? OnWritten.Target : OnFail.Target;
    }

    private void OnGlobalChanged(T value, C context)
    {
    }
}
