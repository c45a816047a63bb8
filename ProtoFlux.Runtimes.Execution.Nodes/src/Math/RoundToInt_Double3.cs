/*
 * Converts a double3 from input 0 to an int3 through MathX.RoundToInt.
 */
using System;
using Elements.Core;
using Elements.Data;
using System.Runtime.CompilerServices;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math
{
    /// <summary>
    /// The upgrade attribute names LegacyRoundToInt_Double3, whose Compute is the same except that
    /// it calls MathX.LegacyRoundToInt.
    /// </summary>
    [NodeName("Round To Int")]
    [NodeCategory("Math")]
    [NodeOverload("Core.Math.RoundToInt")]
    [FeatureUpgradeReplacement("NetCore", 0, typeof(ProtoFlux.Runtimes.Execution.Nodes.Math.LegacyRoundToInt_Double3))]
    public class RoundToInt_Double3 : ValueFunctionNode<ExecutionContext, int3>
    {
        protected override int3 Compute(ExecutionContext context)
        {
            // Copied to a local because the ref parameter needs a variable.
            double3 n_b = 0.ReadValue<double3>(context);
            return MathX.RoundToInt(ref n_b);
        }

        public ValueArgument<double3> N;
    }
}
