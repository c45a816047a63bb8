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
    /// <summary>
    /// Average over any number of vector operands, sharing its display name with the two-input Avg
    /// node.
    /// </summary>
    [NodeName("Avg", false)]
    [NodeCategory("Math")]
    [NodeOverload("Core.Math.AvgMulti")]
    public class AvgMulti_Float4 : ValueFunctionNode<ExecutionContext, float4>
    {
        public readonly ValueArgumentList<float4> Operands = new ValueArgumentList<float4>();
    }
}
