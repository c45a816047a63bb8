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
    [NodeOverload("Core.Math.MultiCosineLerp")]
    public partial class MultiCosineLerp_Double3 : ValueFunctionNode<ExecutionContext, double3>
    {
        public MultiCosineLerp_Double3()
        {
            this.Operands = new ValueInputList<double3>();
        }

        public readonly ValueInputList<double3> Operands;

        public ValueArgument<float> Lerp;
    }
}
