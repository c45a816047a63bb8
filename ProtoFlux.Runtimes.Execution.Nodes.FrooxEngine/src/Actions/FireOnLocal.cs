/*
 * Binds the generic fire-on-local nodes to the FrooxEngine context through closed subclasses with
 * no members of their own. The value and object change nodes share one overload name so the
 * matching one can be picked by type, while the true and false nodes each have their own.
 */
namespace ProtoFlux.Runtimes.Execution.Nodes.Actions;

using global::FrooxEngine.ProtoFlux;
using global::FrooxEngine.ProtoFlux.Runtimes.Execution;
using ProtoFlux.Core;

[NodeOverload("Core.Action.FireOnLocalChange")]
public class FireOnLocalValueChange<T> : FireOnLocalValueChange<FrooxEngineContext, T> where T : unmanaged
{ }

[NodeOverload("Core.Action.FireOnLocalChange")]
public class FireOnLocalObjectChange<T> : FireOnLocalObjectChange<FrooxEngineContext, T>
{ }

[NodeOverload("Core.Action.FireOnLocalTrue")]
public class FireOnLocalTrue : FireOnLocalTrue<FrooxEngineContext>
{ }
 
[NodeOverload("Core.Action.FireOnLocalFalse")]
public class FireOnLocalFalse : FireOnLocalFalse<FrooxEngineContext> 
{ }
