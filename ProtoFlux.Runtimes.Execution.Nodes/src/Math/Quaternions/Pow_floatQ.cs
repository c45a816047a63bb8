/*
 * Raises a quaternion to a float power through MathX.Pow, with Q read from slot 0 and the exponent
 * from slot 1.
 */
using System;
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math.Quaternions;

[NodeName("Pow", false)]
[NodeCategory("Math/Rotation")]
[NodeOverload("Core.Math.Pow")]
public class Pow_floatQ : ValueFunctionNode<ExecutionContext, floatQ>
{
    public ValueArgument<floatQ> Q;
    public ValueArgument<float> Pow;
    public static floatQ QDefault => floatQ.Identity;
    /// <summary>
    /// By name, the exponent defaults to 1 and Q to identity.
    /// </summary>
    public static float PowDefault => 1f;
    protected override floatQ Compute(ExecutionContext context)
    {
        var value = 0.ReadValue<floatQ>(context);
        return MathX.Pow(in value, 1.ReadValue<float>(context));
    }
}
