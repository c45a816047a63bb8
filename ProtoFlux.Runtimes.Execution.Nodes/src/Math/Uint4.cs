/*
 * Unsigned four-component math nodes: three Ping Pong overloads that mix a uint4 and a uint for
 * value and length, plus a range test. The Ping Pong nodes read N and Length by position and pass
 * them to the matching MathX.PingPongSafe overload. The range test converts all three inputs to
 * float4 before comparing them.
 */
using ProtoFlux.Core;
using System;
using Renderite.Shared;
using Elements.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math;

[NodeName("Ping Pong")]
[NodeCategory("Math")]
[NodeOverload("Core.Math.PingPong")]
public class PingPong_Uint4 : ValueFunctionNode<ExecutionContext, uint4>
{
    public ValueArgument<uint4> N;
    public ValueArgument<uint4> Length;

    protected override uint4 Compute(ExecutionContext context)
    {
        var n = 0.ReadValue<uint4>(context);
        var length = 1.ReadValue<uint4>(context);
        return MathX.PingPongSafe(ref n, ref length);
    }
}

[NodeCategory("Math")]
[NodeOverload("Core.Math.PingPong")]
public class PingPong_Uint4_Uint : ValueFunctionNode<ExecutionContext, uint4>
{
    public ValueArgument<uint4> N;
    public ValueArgument<uint> Length;

    protected override uint4 Compute(ExecutionContext context)
    {
        var n = 0.ReadValue<uint4>(context);
        var length = 1.ReadValue<uint>(context);
        // The scalar length is passed by value to the PingPongSafe overload that pairs it with the
        // vector N.
        return MathX.PingPongSafe(ref n, length);
    }
}

[NodeCategory("Math")]
[NodeOverload("Core.Math.PingPong")]
public class PingPong_Uint_Uint4 : ValueFunctionNode<ExecutionContext, uint4>
{
    public ValueArgument<uint> N;
    public ValueArgument<uint4> Length;

    protected override uint4 Compute(ExecutionContext context)
    {
        var n = 0.ReadValue<uint>(context);
        var length = 1.ReadValue<uint4>(context);
        // Here N is the scalar and Length the vector, so only Length goes by ref.
        return MathX.PingPongSafe(n, ref length);
    }
}

[NodeName("Is Between")]
[NodeCategory("Math")]
[NodeOverload("Core.Math.IsBetween")]
public class IsBetween_Uint4 : ValueFunctionNode<ExecutionContext, bool>
{
    public ValueArgument<uint4> Value;
    public ValueArgument<uint4> Min;
    public ValueArgument<uint4> Max;

    protected override bool Compute(ExecutionContext context)
    {
        // Each uint4 becomes a float4 on assignment and the range test runs in float; components
        // above 2^24 may round, so values that differ only in their low bits can compare as equal.
        float4 value = 0.ReadValue<uint4>(context);
        float4 min = 1.ReadValue<uint4>(context);
        float4 max = 2.ReadValue<uint4>(context);
        return MathX.IsBetween(value, ref min, ref max);
    }
}
