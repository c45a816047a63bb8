/*
 * Unsigned 64-bit four-component math nodes: three Ping Pong overloads that mix a ulong4 and a
 * ulong for value and length, plus a range test. The Ping Pong nodes read N at position 0 and
 * Length at position 1 and call the matching MathX.PingPongSafe overload. The range test converts
 * its ulong4 inputs to float4 first, so it compares at float precision.
 */
using ProtoFlux.Core;
using System;
using Renderite.Shared;
using Elements.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math;

[NodeName("Ping Pong")]
[NodeCategory("Math")]
[NodeOverload("Core.Math.PingPong")]
public class PingPong_Ulong4 : ValueFunctionNode<ExecutionContext, ulong4>
{
    public ValueArgument<ulong4> N;
    public ValueArgument<ulong4> Length;

    protected override ulong4 Compute(ExecutionContext context)
    {
        var n = 0.ReadValue<ulong4>(context);
        var length = 1.ReadValue<ulong4>(context);
        return MathX.PingPongSafe(ref n, ref length);
    }
}

[NodeCategory("Math")]
[NodeOverload("Core.Math.PingPong")]
public class PingPong_Ulong4_Ulong : ValueFunctionNode<ExecutionContext, ulong4>
{
    public ValueArgument<ulong4> N;
    public ValueArgument<ulong> Length;

    protected override ulong4 Compute(ExecutionContext context)
    {
        var n = 0.ReadValue<ulong4>(context);
        var length = 1.ReadValue<ulong>(context);
        // The scalar length is passed by value to the PingPongSafe overload that pairs it with the
        // vector N.
        return MathX.PingPongSafe(ref n, length);
    }
}

[NodeCategory("Math")]
[NodeOverload("Core.Math.PingPong")]
public class PingPong_Ulong_Ulong4 : ValueFunctionNode<ExecutionContext, ulong4>
{
    public ValueArgument<ulong> N;
    public ValueArgument<ulong4> Length;

    protected override ulong4 Compute(ExecutionContext context)
    {
        var n = 0.ReadValue<ulong>(context);
        var length = 1.ReadValue<ulong4>(context);
        // Here N is the scalar and Length the vector, so only Length goes by ref.
        return MathX.PingPongSafe(n, ref length);
    }
}

[NodeName("Is Between")]
[NodeCategory("Math")]
[NodeOverload("Core.Math.IsBetween")]
public class IsBetween_Ulong4 : ValueFunctionNode<ExecutionContext, bool>
{
    public ValueArgument<ulong4> Value;
    public ValueArgument<ulong4> Min;
    public ValueArgument<ulong4> Max;

    protected override bool Compute(ExecutionContext context)
    {
        // Each ulong4 becomes a float4 on assignment and the range test runs in float, whose
        // 24-bit mantissa holds far fewer digits than a ulong; large values that differ only in
        // their low bits round to the same float and compare as equal.
        float4 value = 0.ReadValue<ulong4>(context);
        float4 min = 1.ReadValue<ulong4>(context);
        float4 max = 2.ReadValue<ulong4>(context);
        return MathX.IsBetween(value, ref min, ref max);
    }
}
