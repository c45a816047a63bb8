/*
 * Integer four-component math nodes: a sign node and three Ping Pong overloads that take a vector
 * or a scalar for either the value or the length. Each reads N at position 0 and Length at
 * position 1, then hands both to MathX.PingPongSafe. The overload of PingPongSafe is picked by
 * which side is scalar, and the result is always an int4.
 */
using ProtoFlux.Core;
using System;
using Renderite.Shared;
using Elements.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math;

[NodeName("Sign")]
[NodeCategory("Math")]
[NodeOverload("Core.Math.Sign")]
public class Sign_Int4 : ValueFunctionNode<ExecutionContext, int4>
{
    public ValueArgument<int4> N;

    protected override int4 Compute(ExecutionContext context)
    {
        var value = 0.ReadValue<int4>(context);
        // The vector goes by ref to MathX.Sign, which returns an int4 of the same shape.
        return MathX.Sign(ref value);
    }
}

[NodeName("Ping Pong")]
[NodeCategory("Math")]
[NodeOverload("Core.Math.PingPong")]
public class PingPong_Int4 : ValueFunctionNode<ExecutionContext, int4>
{
    public ValueArgument<int4> N;
    public ValueArgument<int4> Length;

    protected override int4 Compute(ExecutionContext context)
    {
        var n = 0.ReadValue<int4>(context);
        var length = 1.ReadValue<int4>(context);
        return MathX.PingPongSafe(ref n, ref length);
    }
}

[NodeCategory("Math")]
[NodeOverload("Core.Math.PingPong")]
public class PingPong_Int4_Int : ValueFunctionNode<ExecutionContext, int4>
{
    public ValueArgument<int4> N;
    public ValueArgument<int> Length;

    protected override int4 Compute(ExecutionContext context)
    {
        var n = 0.ReadValue<int4>(context);
        var length = 1.ReadValue<int>(context);
        // The scalar length is passed by value to the PingPongSafe overload that pairs it with the
        // vector N.
        return MathX.PingPongSafe(ref n, length);
    }
}

[NodeCategory("Math")]
[NodeOverload("Core.Math.PingPong")]
public class PingPong_Int_Int4 : ValueFunctionNode<ExecutionContext, int4>
{
    public ValueArgument<int> N;
    public ValueArgument<int4> Length;

    protected override int4 Compute(ExecutionContext context)
    {
        var n = 0.ReadValue<int>(context);
        var length = 1.ReadValue<int4>(context);
        // Here N is the scalar and Length the vector, so only Length goes by ref.
        return MathX.PingPongSafe(n, ref length);
    }
}
