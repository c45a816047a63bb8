/*
 * Declares three display nodes under the Engine.InputDisplay overload: two value displays for
 * unmanaged types and an object display for any type.
 */
using Elements.Core;
using FrooxEngine;
using FrooxEngine.ProtoFlux;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes;

[NodeOverload( "Engine.InputDisplay" )]
public class ValueDisplay<T> : ExternalValueDisplay<FrooxEngineContext, T>
	where T : unmanaged 
{
	/// <summary>
	/// Only types that Coder&lt;T&gt; supports count as valid generic arguments here.
	/// GenericValueDisplay has no such check.
	/// </summary>
	public static bool IsValidGenericType => Coder<T>.IsSupported;
}

[NodeOverload( "Engine.InputDisplay" )]
public class GenericValueDisplay<T> : ExternalValueDisplay<FrooxEngineContext, T>
	where T : unmanaged
{
}

[NodeOverload( "Engine.InputDisplay" )]
public class ObjectDisplay<T> : ExternalObjectDisplay<FrooxEngineContext, T>
{
}
