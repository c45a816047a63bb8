/*
 * Returns the collider the character controller currently stands on. The null-conditional yields
 * null both when no character is given and when the character has no current ground.
 */
using FrooxEngine;
using FrooxEngine.ProtoFlux;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using ProtoFlux.Runtimes.Execution.Nodes;

namespace ProtoFlux.Runtimes.Execution.Nodes.FenrefenEngine.Physics;

[ContinuouslyChanging]
[NodeCategory("Physics")]
public class CharacterGroundCollider : ObjectFunctionNode<FrooxEngineContext, ICollider>
{
    public ObjectArgument<CharacterController> Character;

    protected override ICollider Compute(FrooxEngineContext context)
    {
        return Character.ReadObject(context)?.CurrentGround;
    }
}
