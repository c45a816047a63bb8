/*
 * Immutable pairing of a colour with its tangent, used as the control point for the interpolation
 * nodes; equality requires both fields to match.
 */
using System;
using Elements.Core;
using Elements.Data;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math
{
	[DataModelType]
	public readonly struct TangentPointColorX : IEquatable<TangentPointColorX>
	{
		public readonly colorX value;

		public readonly colorX tangent;

		public TangentPointColorX(colorX value, colorX tangent)
		{
			this.value = value;
			this.tangent = tangent;
		}

		public bool Equals(TangentPointColorX other)
		{
			return value.Equals(other.value) && tangent.Equals(other.tangent);
		}
	}
}
