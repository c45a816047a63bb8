/*
 * Turns a boolean input into a numeric value, giving zero for false and one for true. There are
 * six nodes, each fixed to one output type: int3, int4, float, float2, float3 or float4. All of
 * them carry the same NodeOverload name, Core.Operators.ZeroOne. The vector variants return their
 * type's Zero or One constant, and the scalar variant returns the literals 0f and 1f. No node
 * keeps state, and the single Boolean input is the only thing that affects the result.
 */
namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

using Core;
using Elements.Core;
using Runtimes.Execution;

[NodeName("0/1 (int3)", true)]
[NodeOverload("Core.Operators.ZeroOne")]
[NodeCategory("Operators")]
public class ZeroOneInt3 : ValueFunctionNode<ExecutionContext, int3>
{
    /// <summary>
    /// Read once per Compute and the only input of this node.
    /// </summary>
    public ValueArgument<bool> Boolean;

    protected override int3 Compute(ExecutionContext context)
    {
        // The false case is tested first and returns int3.Zero; true falls through to int3.One.
        if (!Boolean.ReadValue(context)) return int3.Zero;
        return int3.One;
    }
}

[NodeName("0/1 (int4)", true)]
[NodeOverload("Core.Operators.ZeroOne")]
[NodeCategory("Operators")]
public class ZeroOneInt4 : ValueFunctionNode<ExecutionContext, int4>
{
    public ValueArgument<bool> Boolean;

    protected override int4 Compute(ExecutionContext context)
    {
        // Same branch as the int3 variant, using the four-component constants.
        if (!Boolean.ReadValue(context)) return int4.Zero;
        return int4.One;
    }
}

[NodeName("0/1 (float)", true)]
[NodeOverload("Core.Operators.ZeroOne")]
[NodeCategory("Operators")]
public class ZeroOneFloat : ValueFunctionNode<ExecutionContext, float>
{
    public ValueArgument<bool> Boolean;

    protected override float Compute(ExecutionContext context)
    {
        // The scalar variant returns the literals directly, since float has no Zero or One
        // constant here.
        if (!Boolean.ReadValue(context)) return 0f;
        return 1f;
    }
}

[NodeName("0/1 (float2)", true)]
[NodeOverload("Core.Operators.ZeroOne")]
[NodeCategory("Operators")]
public class ZeroOneFloat2 : ValueFunctionNode<ExecutionContext, float2>
{
    public ValueArgument<bool> Boolean;

    protected override float2 Compute(ExecutionContext context)
    {
        // From here on, the vector variants differ from the int3 and int4 ones only in their
        // element type and component count.
        if (!Boolean.ReadValue(context)) return float2.Zero;
        return float2.One;
    }
}


[NodeName("0/1 (float3)", true)]
[NodeOverload("Core.Operators.ZeroOne")]
[NodeCategory("Operators")]
public class ZeroOneFloat3 : ValueFunctionNode<ExecutionContext, float3>
{
    public ValueArgument<bool> Boolean;

    protected override float3 Compute(ExecutionContext context)
    {
        if (!Boolean.ReadValue(context)) return float3.Zero;
        return float3.One;
    }
}

[NodeName("0/1 (float4)", true)]
[NodeOverload("Core.Operators.ZeroOne")]
[NodeCategory("Operators")]
public class ZeroOneFloat4 : ValueFunctionNode<ExecutionContext, float4>
{
    public ValueArgument<bool> Boolean;

    protected override float4 Compute(ExecutionContext context)
    {
        if (!Boolean.ReadValue(context)) return float4.Zero;
        return float4.One;
    }
}
