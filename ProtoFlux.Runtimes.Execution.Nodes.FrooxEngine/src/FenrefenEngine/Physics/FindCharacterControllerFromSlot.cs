/*
 * Resolves a character controller from a slot. It first searches the slot's parents for a
 * CharacterController component. If none is found, it takes the controller of the active
 * locomotion module of the slot's active user root, provided that module is an
 * IPhysicalLocomotion. Otherwise it returns null.
 */
using FrooxEngine;
using FrooxEngine.ProtoFlux;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using ProtoFlux.Runtimes.Execution.Nodes;

namespace ProtoFlux.Runtimes.Execution.Nodes.FenrefenEngine.Physics;

[ContinuouslyChanging]
[NodeCategory("Physics")]
public class FindCharacterControllerFromSlot : ObjectFunctionNode<FrooxEngineContext, CharacterController>
{
    public ObjectArgument<Slot> Source;

    protected override CharacterController Compute(FrooxEngineContext context)
    {
        var source = Source.ReadObject(context);
        if (source is null) return null;

        var controller = source.GetComponentInParents<CharacterController>(null, true, true);
        if (controller is not null) return controller;

        // try find character controller from locomotion module
        var module = source.ActiveUserRoot?.GetRegisteredComponent<LocomotionController>()?.ActiveModule;
        return module is IPhysicalLocomotion physc ? physc.CharacterController : null;
    }
}
