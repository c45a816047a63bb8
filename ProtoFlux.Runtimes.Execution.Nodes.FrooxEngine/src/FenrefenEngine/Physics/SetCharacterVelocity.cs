/*
 * Overwrites the character controller's linear velocity with the Velocity input and returns true.
 * A null character returns false before Velocity is evaluated, which leaves the controller
 * untouched.
 */
using Elements.Core;
using FrooxEngine;
using FrooxEngine.ProtoFlux;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using ProtoFlux.Runtimes.Execution.Nodes;

namespace ProtoFlux.Runtimes.Execution.Nodes.FenrefenEngine.Physics;

[NodeCategory("Physics")]
public class SetCharacterVelocity : ActionBreakableFlowNode<FrooxEngineContext>
{
    public ValueInput<float3> Velocity;
    public ObjectInput<CharacterController> Character;

    protected override bool Do(FrooxEngineContext context)
    {
        var character = Character.Evaluate(context);
        if (character is null) return false;

        var velocity = Velocity.Evaluate(context);

        character.LinearVelocity = velocity;
        return true;
    }
}
