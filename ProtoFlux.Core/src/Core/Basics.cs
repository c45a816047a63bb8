/*
 * Base classes for nodes that are themselves their only output: the node owns it at index 0 with
 * type T, and the value variant fixes the data class to Value.
 */
using System;
using System.Reflection.Emit;

namespace ProtoFlux.Core;

public class ObjectCastAttribute : Attribute { }

public abstract class OutputNode<T> : Node, IOutput<T>
{
	public Node OwnerNode => this;

	public abstract DataClass OutputDataClass { get; }

	public int OutputIndex => 0;

	public Type OutputType => typeof(T);
}

public abstract class ValueOutputNode<T> : OutputNode<T> where T : unmanaged
{
	public override DataClass OutputDataClass => DataClass.Value;
}
