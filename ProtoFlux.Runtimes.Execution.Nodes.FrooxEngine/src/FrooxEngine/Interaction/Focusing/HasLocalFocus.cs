/*
 * Reports whether the given focusable target holds local focus by asking the target itself. With
 * no target connected the result is false rather than null, because the output is a plain bool.
 */
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution.Nodes.FrooxEngine.Instancing;
using ProtoFlux.Runtimes.Execution;
using ProtoFlux.Runtimes.Execution.Nodes;
using FrooxEngine;
using FrooxEngine.ProtoFlux;

namespace ProtoFlux.Runtimes.Execution.Nodes.FrooxEngine.Interaction.Focusing;

[NodeCategory("Interaction/UI")]
[ContinuouslyChanging]
public class HasLocalFocus : ValueFunctionNode<FrooxEngineContext, bool>
{
    public ObjectArgument<IFocusable> Target;
    protected override bool Compute(FrooxEngineContext context)
    {
        var target = Target.ReadObject(context);
        if (target == null)
            return false;
        return target.HasLocalFocus();
    }
}
