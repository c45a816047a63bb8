/*
 * Nodes that build a four-component byte, ushort or uint vector from separate scalar inputs, and
 * nodes that split such a vector back into four scalar outputs. Pack classes are
 * ValueFunctionNodes that return a new vector built from X, Y, Z and W in that order. Unpack
 * classes are VoidNodes whose constructors bind one ValueOutput per component to the node, and
 * whose ComputeOutputs evaluates the vector input once and writes each component to its output.
 * The three pack classes share one NodeOverload name, as do the three unpack classes, which groups
 * the element types under one entry each.
 */
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using ProtoFlux.Runtimes.Execution.Nodes.Operators;
using Elements.Core;

#pragma warning disable CS8618

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators
{
    [NodeCategory("Operators/Packing")]
    [NodeName("Pack xyzw", false)]
    [NodeOverload("Core.Operators.Pack4")]
    public class Pack_Byte4 : ValueFunctionNode<ExecutionContext, byte4>
    {
        public ValueArgument<byte> X;
        public ValueArgument<byte> Y;
        public ValueArgument<byte> Z;
        public ValueArgument<byte> W;

        protected override byte4 Compute(ExecutionContext context)
        {
            // The arguments are evaluated X, Y, Z, W from left to right and passed to the
            // constructor in that order, so X becomes the vector's x component.
            return new byte4(X.Evaluate(context), Y.Evaluate(context), Z.Evaluate(context), W.Evaluate(context));
        }
    }

    [NodeCategory("Operators/Packing")]
    [NodeName("Unpack xyzw", false)]
    [NodeOverload("Core.Operators.Unpack4")]
    public class Unpack_Byte4 : VoidNode<ExecutionContext>
    {
        /// <summary>
        /// V is an ordinary input field, while the four outputs are readonly because each is
        /// created once in the constructor and never replaced.
        /// </summary>
        public ValueArgument<byte4> V;
        public readonly ValueOutput<byte> X;
        public readonly ValueOutput<byte> Y;
        public readonly ValueOutput<byte> Z;
        public readonly ValueOutput<byte> W;

        public Unpack_Byte4()
        {
            // Passing this ties each output to the node that writes it, and creating all four in
            // the constructor means they exist before any ComputeOutputs call.
            X = new ValueOutput<byte>(this);
            Y = new ValueOutput<byte>(this);
            Z = new ValueOutput<byte>(this);
            W = new ValueOutput<byte>(this);
        }

        protected override void ComputeOutputs(ExecutionContext context)
        {
            // V is evaluated only once and held in temp, so all four outputs come from the same
            // vector value even if evaluating V again could give a different one.
            var temp = V.Evaluate(context);
            X.Write(temp.x, context);
            Y.Write(temp.y, context);
            Z.Write(temp.z, context);
            W.Write(temp.w, context);
        }
    }

    [NodeCategory("Operators/Packing")]
    [NodeName("Pack xyzw", false)]
    [NodeOverload("Core.Operators.Pack4")]
    public class Pack_Ushort4 : ValueFunctionNode<ExecutionContext, ushort4>
    {
        public ValueArgument<ushort> X;
        public ValueArgument<ushort> Y;
        public ValueArgument<ushort> Z;
        public ValueArgument<ushort> W;

        protected override ushort4 Compute(ExecutionContext context)
        {
            return new ushort4(X.Evaluate(context), Y.Evaluate(context), Z.Evaluate(context), W.Evaluate(context));
        }
    }

    [NodeCategory("Operators/Packing")]
    [NodeName("Unpack xyzw", false)]
    [NodeOverload("Core.Operators.Unpack4")]
    public class Unpack_Ushort4 : VoidNode<ExecutionContext>
    {
        public ValueArgument<ushort4> V;
        public readonly ValueOutput<ushort> X;
        public readonly ValueOutput<ushort> Y;
        public readonly ValueOutput<ushort> Z;
        public readonly ValueOutput<ushort> W;

        public Unpack_Ushort4()
        {
            X = new ValueOutput<ushort>(this);
            Y = new ValueOutput<ushort>(this);
            Z = new ValueOutput<ushort>(this);
            W = new ValueOutput<ushort>(this);
        }

        protected override void ComputeOutputs(ExecutionContext context)
        {
            // Same pattern as Unpack_Byte4: one evaluation of V, then x, y, z and w are written to
            // X, Y, Z and W in that order.
            var temp = V.Evaluate(context);
            X.Write(temp.x, context);
            Y.Write(temp.y, context);
            Z.Write(temp.z, context);
            W.Write(temp.w, context);
        }
    }

    [NodeCategory("Operators/Packing")]
    [NodeName("Pack xyzw", false)]
    [NodeOverload("Core.Operators.Pack4")]
    public class Pack_Uint4 : ValueFunctionNode<ExecutionContext, uint4>
    {
        public ValueArgument<uint> X;
        public ValueArgument<uint> Y;
        public ValueArgument<uint> Z;
        public ValueArgument<uint> W;

        protected override uint4 Compute(ExecutionContext context)
        {
            return new uint4(X.Evaluate(context), Y.Evaluate(context), Z.Evaluate(context), W.Evaluate(context));
        }
    }

    [NodeCategory("Operators/Packing")]
    [NodeName("Unpack xyzw", false)]
    [NodeOverload("Core.Operators.Unpack4")]
    public class Unpack_Uint4 : VoidNode<ExecutionContext>
    {
        public ValueArgument<uint4> V;
        public readonly ValueOutput<uint> X;
        public readonly ValueOutput<uint> Y;
        public readonly ValueOutput<uint> Z;
        public readonly ValueOutput<uint> W;

        public Unpack_Uint4()
        {
            X = new ValueOutput<uint>(this);
            Y = new ValueOutput<uint>(this);
            Z = new ValueOutput<uint>(this);
            W = new ValueOutput<uint>(this);
        }

        protected override void ComputeOutputs(ExecutionContext context)
        {
            // One evaluation of V feeds all four uint outputs, so the components written always
            // belong to the same vector.
            var temp = V.Evaluate(context);
            X.Write(temp.x, context);
            Y.Write(temp.y, context);
            Z.Write(temp.z, context);
            W.Write(temp.w, context);
        }
    }
}
