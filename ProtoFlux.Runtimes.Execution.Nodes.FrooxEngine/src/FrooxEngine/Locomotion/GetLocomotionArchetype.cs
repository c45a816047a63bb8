/*
 * Reads the locomotion archetype of a locomotion module. The result is nullable, so an unconnected
 * or null module yields null instead of throwing.
 */
using FrooxEngine;
using FrooxEngine.ProtoFlux;
using Elements.Assets;
using Elements.Core;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.FrooxEngine.Locomotion{
    [NodeCategory("Locomotion")]
    public class GetLocomotionArchetype : ObjectFunctionNode<FrooxEngineContext, global::FrooxEngine.LocomotionArchetype?>
    {
        public ObjectArgument<global::FrooxEngine.ILocomotionModule> Module;
        protected override global::FrooxEngine.LocomotionArchetype? Compute(FrooxEngineContext context) => 0.ReadObject<global::FrooxEngine.ILocomotionModule>(context)?.LocomotionArchetype;
    }
}
