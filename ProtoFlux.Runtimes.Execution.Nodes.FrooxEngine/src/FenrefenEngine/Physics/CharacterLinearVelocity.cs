/*
 * Returns the character controller's linear velocity. When the character argument is null, the
 * null-conditional and ?? fall back to float3.Zero, so a missing character reads as one at rest.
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
public class CharacterLinearVelocity : ValueFunctionNode<FrooxEngineContext, float3>
{
    public ObjectArgument<CharacterController> Character;

    protected override float3 Compute(FrooxEngineContext context)
    {
        return Character.ReadObject(context)?.LinearVelocity ?? float3.Zero;
    }
}
