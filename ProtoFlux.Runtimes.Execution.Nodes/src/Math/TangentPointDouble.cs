/*
 * Immutable value and tangent pair passed between the curve and cubic lerp nodes.
 */
using System;
using Elements.Data;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math;

[DataModelType]
public readonly struct TangentPointDouble : IEquatable<TangentPointDouble>
{
	public readonly double value;

	public readonly double tangent;

	public TangentPointDouble(double value, double tangent)
	{
		this.value = value;
		this.tangent = tangent;
	}

	public bool Equals(TangentPointDouble other)
	{
		// double.Equals treats NaN as equal to NaN, unlike ==, so two points whose fields are all
		// NaN compare equal.
		if (value.Equals(other.value))
		{
			return tangent.Equals(other.tangent);
		}
		return false;
	}
}
