/*
 * Sets the character controller's Gravity field to the Gravity input and returns true. A null
 * character returns false before Gravity is evaluated, which leaves the controller untouched.
 */
using Elements.Core;
using FrooxEngine;
using FrooxEngine.ProtoFlux;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using ProtoFlux.Runtimes.Execution.Nodes;

namespace ProtoFlux.Runtimes.Execution.Nodes.FenrefenEngine.Physics;

[NodeCategory("Physics")]
public class SetCharacterGravity : ActionBreakableFlowNode<FrooxEngineContext>
{
    public ValueInput<float3> Gravity;
    public ObjectInput<CharacterController> Character;

    protected override bool Do(FrooxEngineContext context)
    {
        var character = Character.Evaluate(context);
        if (character is null) return false;

        var velocity = Gravity.Evaluate(context);

        character.Gravity.Value = velocity;
        return true;
    }
}
