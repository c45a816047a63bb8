/*
 * Outputs the grabber's grabbed objects as an immutable copy, or null when the grabber or its list
 * is null.
 */
using System.Collections.Generic;
using System.Collections.Immutable;
using FrooxEngine;
using FrooxEngine.ProtoFlux;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using Renderite.Shared;

namespace ProtoFlux.Runtimes.Execution.Nodes.FrooxEngine.Interaction;

[NodeCategory("Interaction/Grabbable")]
public class GrabbedGrabbables : ObjectFunctionNode<FrooxEngineContext, IReadOnlyList<IGrabbable>>
{
    public ObjectArgument<Grabber> Grabber;

    protected override IReadOnlyList<IGrabbable> Compute(FrooxEngineContext context)
    {
        var grabber = Grabber.Evaluate(context);
        // The copy keeps the output fixed if the grabber's list changes later.
        return grabber?.GrabbedObjects?.ToImmutableList();
    }
}
