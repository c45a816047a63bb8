/*
 * Node that builds a colorX from four float channels plus a ColorProfile input, which Pack_Color
 * does not have.
 */
using Elements.Core;
using Renderite.Shared;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;


namespace ProtoFlux.Runtimes.Execution.Nodes.Operators
{
    [NodeCategory("Colors/Packing")]
    [NodeName("Pack rgba")]
    [NodeOverload("Core.Operators.PackColorX")]
    public class Pack_ColorX : ValueFunctionNode<ExecutionContext, colorX>
    {
        public ValueArgument<float> R;
        public ValueArgument<float> G;
        public ValueArgument<float> B;
        public ValueArgument<float> A;
        public ValueArgument<ColorProfile> Profile;

        /// <summary>
        /// Profile is the fifth constructor argument. Evaluation runs R, G, B, A, then Profile,
        /// with no fallback arguments.
        /// </summary>
        protected override colorX Compute(ExecutionContext context) => new colorX(R.Evaluate(context), G.Evaluate(context), B.Evaluate(context), A.Evaluate(context), Profile.Evaluate(context));
    }
}
