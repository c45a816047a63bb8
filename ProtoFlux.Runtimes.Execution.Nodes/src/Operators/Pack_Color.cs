/*
 * Node that builds a color from the four float inputs R, G, B and A, passed to the color
 * constructor in that order.
 */
using Elements.Core;
using Elements.Data;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;


namespace ProtoFlux.Runtimes.Execution.Nodes.Operators
{
    [NodeCategory("Colors/Packing")]
    [NodeName("Pack rgba")]
    [NodeOverload("Core.Operators.PackColor")]
    [FeatureUpgradeReplacement("ColorManagement", 0, "Color", "ColorX")]
    public class Pack_Color : ValueFunctionNode<ExecutionContext, color>
    {
        public ValueArgument<float> R;
        public ValueArgument<float> G;
        public ValueArgument<float> B;
        public ValueArgument<float> A;

        /// <summary>
        /// Each channel is evaluated left to right without a fallback argument; Unpack_Color reads
        /// them back as r, g, b, a.
        /// </summary>
        protected override color Compute(ExecutionContext context) => new color(R.Evaluate(context), G.Evaluate(context), B.Evaluate(context), A.Evaluate(context));
    }
}
