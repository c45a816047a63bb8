/*
 * Uses Lerp to pick a position along a list of double3 operands, then cosine-blends the two
 * neighbouring operands, evaluating only the operands it uses.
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
    [NodeOverload("Core.Math.MultiCosineLerp")]
    public partial class MultiCosineLerp_Double3 : ValueFunctionNode<ExecutionContext, double3>
    {
        public MultiCosineLerp_Double3()
        {
            this.Operands = new ValueInputList<double3>();
        }

        public readonly ValueInputList<double3> Operands;

        public ValueArgument<float> Lerp;

        protected override double3 Compute(ExecutionContext context)
        {
            // An empty list returns default(double3) without reading Lerp.
            if (Operands.Count == 0)
            {
                return default(double3);
            }
            float lerp = Lerp.ReadValue(context);
            // Checked first: NaN fails every comparison below and would otherwise reach the int
            // cast.
            if (float.IsNaN(lerp))
            {
                return double3.NaN;
            }
            if (lerp <= 0f)
            {
                return Operands.Evaluate(0, context);
            }
            if (lerp >= (float)(Operands.Count - 1))
            {
                return Operands.Evaluate(Operands.Count - 1, context);
            }
            // With four operands and Lerp 2.25, num is 2, lerp becomes 0.25, and operands 2 and 3
            // are blended.
            int num = (int)lerp;
            lerp -= (float)num;
            return MathX.CosineLerp(Operands.Evaluate(num, context), Operands.Evaluate(num + 1, context), lerp);
        }
    }
}
