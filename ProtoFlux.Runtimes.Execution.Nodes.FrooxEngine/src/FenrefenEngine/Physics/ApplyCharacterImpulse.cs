using Elements.Core;
using FrooxEngine;
using FrooxEngine.ProtoFlux;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using ProtoFlux.Runtimes.Execution.Nodes;

namespace ProtoFlux.Runtimes.Execution.Nodes.FenrefenEngine.Physics;

/// <summary>
/// Applies the impulse to the character, divided by its mass unless IgnoreMass is set; returns false
/// without evaluating Impulse when the character is null.
/// </summary>
[NodeCategory("Physics")]
public class ApplyCharacterImpulse : ActionBreakableFlowNode<FrooxEngineContext>
{
    public ValueInput<float3> Impulse;
    public ObjectInput<CharacterController> Character;
    public ValueInput<bool> IgnoreMass;

    protected override bool Do(FrooxEngineContext context)
    {
        var character = Character.Evaluate(context);
        if (character is null) return false;

        character.ApplyImpulse(Impulse.Evaluate(context), IgnoreMass.Evaluate(context, false));
        return true;
    }
}
