/*
 * Converts a double3 from input 0 to an int3 through MathX.LegacyRoundToInt; RoundToInt_Double3
 * names this type in its upgrade attribute.
 */
using System;
using Elements.Core;
using Elements.Data;
using System.Runtime.CompilerServices;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math
{
    [NodeName("LegacyRoundToInt")]
    [NodeCategory("Math")]
    [NodeOverload("Core.Math.LegacyRoundToInt")]
    public class LegacyRoundToInt_Double3 : ValueFunctionNode<ExecutionContext, int3>
    {
        protected override int3 Compute(ExecutionContext context)
        {
            // A local is needed because the value goes by ref.
            double3 n_b = 0.ReadValue<double3>(context);
            return MathX.LegacyRoundToInt(ref n_b);
        }

        public ValueArgument<double3> N;
    }
}
