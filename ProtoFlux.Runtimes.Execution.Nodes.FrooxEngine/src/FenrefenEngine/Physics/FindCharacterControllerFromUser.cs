/*
 * Returns the character controller of the user's active locomotion module. A null anywhere along
 * the user, root, locomotion controller and module chain yields null. So does a module that is not
 * an IPhysicalLocomotion.
 */
using FrooxEngine;
using FrooxEngine.ProtoFlux;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using ProtoFlux.Runtimes.Execution.Nodes;

namespace ProtoFlux.Runtimes.Execution.Nodes.FenrefenEngine.Physics;

[ContinuouslyChanging]
[NodeCategory("Physics")]
public class FindCharacterControllerFromUser : ObjectFunctionNode<FrooxEngineContext, CharacterController>
{
    public ObjectArgument<User> Source;

    protected override CharacterController Compute(FrooxEngineContext context)
    {
        return Source.ReadObject(context)?.Root?.GetRegisteredComponent<LocomotionController>()?.ActiveModule is IPhysicalLocomotion physc ? physc.CharacterController : null;
    }
}
