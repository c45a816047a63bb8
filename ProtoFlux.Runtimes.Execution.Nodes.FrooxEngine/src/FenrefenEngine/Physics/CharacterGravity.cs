/*
 * Outputs two vectors from the character controller: the value of its Gravity field and its
 * ActualGravity property.
 */
using Elements.Core;
using FrooxEngine;
using FrooxEngine.ProtoFlux;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using ProtoFlux.Runtimes.Execution.Nodes;

namespace ProtoFlux.Runtimes.Execution.Nodes.FenrefenEngine.Physics;

[ContinuouslyChanging]
[NodeCategory("Physics")]
public class CharacterGravity : VoidNode<FrooxEngineContext>
{
    public ObjectArgument<CharacterController> Character;

    public readonly ValueOutput<float3> Gravity;
    public readonly ValueOutput<float3> ActualGravity;

    protected override void ComputeOutputs(FrooxEngineContext context)
    {
        var character = Character.ReadObject(context);
        // Both outputs are written on every evaluation. With no character, each is set to the
        // default float3, the zero vector, rather than keeping values from an earlier evaluation.
        if (character is not null)
        {
            Gravity.Write(character.Gravity.Value, context);
            ActualGravity.Write(character.ActualGravity, context);
        }
        else
        {
            Gravity.Write(default, context);
            ActualGravity.Write(default, context);
        }
    }
}
