/*
 * Converts a double3 from input 0 to an int3 through MathX.CeilToInt.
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
    /// The upgrade attribute names LegacyCeilToInt_Double3, whose Compute is the same except that
    /// it calls MathX.LegacyCeilToInt.
    /// </summary>
    [NodeName("CeilToInt")]
    [NodeCategory("Math")]
    [NodeOverload("Core.Math.CeilToInt")]
    [FeatureUpgradeReplacement("NetCore", 0, typeof(ProtoFlux.Runtimes.Execution.Nodes.Math.LegacyCeilToInt_Double3))]
    public class CeilToInt_Double3 : ValueFunctionNode<ExecutionContext, int3>
    {
        protected override int3 Compute(ExecutionContext context)
        {
            // Copied to a local because the ref parameter needs a variable.
            double3 n_b = 0.ReadValue<double3>(context);
            return MathX.CeilToInt(ref n_b);
        }

        public ValueArgument<double3> N;
    }
}
