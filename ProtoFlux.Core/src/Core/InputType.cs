/*
 * Pairs a type with the node runtime it belongs to.
 */
using System;

namespace ProtoFlux.Core;

public readonly struct InputType(Type type, NodeRuntime runtime)
{
	public readonly Type type = type;
	public readonly NodeRuntime runtime = runtime;
}
