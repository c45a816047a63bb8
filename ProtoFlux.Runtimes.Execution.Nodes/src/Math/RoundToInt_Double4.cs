/*
 * Reads a double4 N and outputs MathX.RoundToInt of it as an int4, turning the vector into
 * whole-number components.
 */
using Elements.Core;
using Elements.Data;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution.Nodes.Actions;
using ProtoFlux.Runtimes.Execution.Nodes.Continuations;
using ProtoFlux.Runtimes.Execution.Nodes.Evaluators;
using ProtoFlux.Runtimes.Execution.Nodes.Math;
using System;
using System.Runtime.CompilerServices;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math
{
    /// <summary>
    /// FeatureUpgradeReplacement names LegacyRoundToInt_Double4 together with the "NetCore" feature
    /// and 0, tying this node to that legacy variant.
    /// </summary>
    [FeatureUpgradeReplacement("NetCore", 0, typeof(LegacyRoundToInt_Double4))]
    [NodeName("Round To Int", false)]
    [NodeCategory("Math")]
    [NodeOverload("Core.Math.RoundToInt")]
    public class RoundToInt_Double4 : ValueFunctionNode<ExecutionContext, int4>
    {
        public ValueArgument<double4> N;

        protected override int4 Compute(ExecutionContext context)
        {
            double4 n = N.ReadValue(context);
            return MathX.RoundToInt(n);
        }
    }
}
