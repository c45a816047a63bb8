/*
 * Immutable pair of a double3 value and a double3 tangent, taken as input by the Bezier and cubic
 * lerp nodes and built by the pack node.
 */
using System;
using Elements.Core;
using Elements.Data;
using System.Runtime.CompilerServices;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math
{
    [DataModelType]
    public readonly partial struct TangentPointDouble3 : IEquatable<TangentPointDouble3>
    {
        public TangentPointDouble3(double3 value, double3 tangent)
        {
            this.value = value;
            this.tangent = tangent;
        }

        public readonly double3 value;

        public readonly double3 tangent;

        public bool Equals(TangentPointDouble3 other)
        {
            // Two points are equal only when both value and tangent are equal under
            // double3.Equals.
            return value.Equals(other.value) && tangent.Equals(other.tangent);
        }
    }
}
