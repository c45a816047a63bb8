/*
 * Reads a double4 N and outputs MathX.LegacyRoundToInt of it as an int4. RoundToInt_Double4 names
 * this class in its FeatureUpgradeReplacement attribute.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution.Nodes.Actions;
using ProtoFlux.Runtimes.Execution.Nodes.Continuations;
using ProtoFlux.Runtimes.Execution.Nodes.Evaluators;
using ProtoFlux.Runtimes.Execution.Nodes.Math;
using System;
using System.Runtime.CompilerServices;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math
{
    [NodeName("LegacyRoundToInt", false)]
    [NodeCategory("Math")]
    [NodeOverload("Core.Math.LegacyRoundToInt")]
    public class LegacyRoundToInt_Double4 : ValueFunctionNode<ExecutionContext, int4>
    {
        public ValueArgument<double4> N;

        /// <summary>
        /// Only the MathX call differs from RoundToInt_Double4. The input and output types match,
        /// so switching between the two changes only which MathX method runs.
        /// </summary>
        protected override int4 Compute(ExecutionContext context)
        {
            double4 n = N.ReadValue(context);
            return MathX.LegacyRoundToInt(n);
        }
    }
}
