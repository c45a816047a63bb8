/*
 * Reports which body node a grabber corresponds to, with BodyNode.NONE standing in when there is
 * no grabber.
 */
using FrooxEngine;
using FrooxEngine.ProtoFlux;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using ProtoFlux.Runtimes.Execution.Nodes.FrooxEngine.Interaction;
using Renderite.Shared;

namespace ProtoFlux.Runtimes.Execution.Nodes.FrooxEngine.Interaction;

[NodeCategory("Interaction/Grabbable")]
public class GrabberBodyNode : ValueFunctionNode<FrooxEngineContext, BodyNode>
{
    public ObjectArgument<Grabber> Grabber;

    protected override BodyNode Compute(FrooxEngineContext context)
    {
        var grabber = Grabber.Evaluate(context);
        var sync = grabber?.CorrespondingBodyNode;
        // A null grabber leaves sync null and yields BodyNode.NONE; otherwise the field's value is
        // returned.
        return sync is not null ? sync : BodyNode.NONE;
    }
}
