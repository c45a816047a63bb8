using Elements.Core;
using FenrefenEngine;
using FenrefenEngine.ProtoFlux;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using ProtoFlux.Runtimes.Execution.Nodes;

namespace ProtoFlux.Runtimes.Execution.Nodes.FenrefenEngine.Physics;

/// <summary>
/// Only inputs are declared in this class.
/// </summary>
[NodeCategory("Physics")]
public class ApplyCharacterForce : ActionBreakableFlowNode<FenrefenEngineContext>
{
    public ValueInput<float3> Force;
    public ObjectInput<CharacterController> Character;
    public ValueInput<bool> IgnoreMass;
}
