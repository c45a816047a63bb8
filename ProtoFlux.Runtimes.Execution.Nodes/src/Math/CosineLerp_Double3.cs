/*
 * Blends double3 A toward B with MathX.CosineLerp, using a float Lerp position.
 */
using System;
using Elements.Core;
using Elements.Data;
using System.Runtime.CompilerServices;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math
{
    [NodeName("Cosine Lerp")]
    [NodeCategory("Math/Interpolation")]
    [NodeOverload("Core.Math.CosineLerp")]
    public partial class CosineLerp_Double3 : ValueFunctionNode<ExecutionContext, double3>
    {
        public ValueArgument<double3> A;

        public ValueArgument<double3> B;

        /// <summary>
        /// The position is a float, not a double.
        /// </summary>
        public ValueArgument<float> Lerp;

        /// <summary>
        /// Arguments are read through their fields and passed to MathX.CosineLerp as A, B, Lerp, in
        /// that order.
        /// </summary>
        protected override double3 Compute(ExecutionContext context) => MathX.CosineLerp(A.ReadValue(context), B.ReadValue(context), Lerp.ReadValue(context));
    }
}
