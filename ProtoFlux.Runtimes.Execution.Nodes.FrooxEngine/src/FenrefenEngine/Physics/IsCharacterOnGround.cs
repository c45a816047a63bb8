/*
 * Returns true when the character controller has a current ground collider. A null character makes
 * the chain evaluate to null, so the result is false.
 */
using FrooxEngine;
using FrooxEngine.ProtoFlux;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using ProtoFlux.Runtimes.Execution.Nodes;

namespace ProtoFlux.Runtimes.Execution.Nodes.FenrefenEngine.Physics;

[ContinuouslyChanging]
[NodeCategory("Physics")]
public class IsCharacterOnGround : ValueFunctionNode<FrooxEngineContext, bool>
{
    public ObjectArgument<CharacterController> Character;

    protected override bool Compute(FrooxEngineContext context)
    {
        return Character.ReadObject(context)?.CurrentGround is not null;
    }
}
