/*
 * Provides a generic node that reads Value and Fallback from the ExecutionContext on each call and
 * passes both to Coder<T>.FilterInvalid. Coder<T>.SupportsFilterInvalid decides which T is
 * allowed, and FallbackDefault exposes Coder<T>.Default.
 */
namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

using Core;
using Elements.Core;
using Elements.Data;
using Runtimes.Execution;

/// <summary>
/// The OldTypeSpecialization attributes pair ten type names with the type argument each one
/// corresponds to. They cover float and double scalars, 2-, 3- and 4-component vectors, and
/// quaternions.
/// </summary>
[NodeName("Filter Invalid")]
[NodeOverload("Core.Operators.FilterInvalid")]
[NodeCategory("Operators")]
[OldTypeSpecialization("ProtoFlux.Runtimes.Execution.Nodes.Operators.FilterInvalid_Float", typeof(float))]
[OldTypeSpecialization("ProtoFlux.Runtimes.Execution.Nodes.Operators.FilterInvalid_Double", typeof(double))]
[OldTypeSpecialization("ProtoFlux.Runtimes.Execution.Nodes.Operators.FilterInvalid_Float2", typeof(float2))]
[OldTypeSpecialization("ProtoFlux.Runtimes.Execution.Nodes.Operators.FilterInvalid_Double2", typeof(double2))]
[OldTypeSpecialization("ProtoFlux.Runtimes.Execution.Nodes.Operators.FilterInvalid_Float3", typeof(float3))]
[OldTypeSpecialization("ProtoFlux.Runtimes.Execution.Nodes.Operators.FilterInvalid_Double3", typeof(double3))]
[OldTypeSpecialization("ProtoFlux.Runtimes.Execution.Nodes.Operators.FilterInvalid_Float4", typeof(float4))]
[OldTypeSpecialization("ProtoFlux.Runtimes.Execution.Nodes.Operators.FilterInvalid_Double4", typeof(double4))]
[OldTypeSpecialization("ProtoFlux.Runtimes.Execution.Nodes.Operators.FilterInvalid_FloatQ", typeof(floatQ))]
[OldTypeSpecialization("ProtoFlux.Runtimes.Execution.Nodes.Operators.FilterInvalid_DoubleQ", typeof(doubleQ))]
public class ValueFilterInvalid<T> : ValueFunctionNode<ExecutionContext, T> where T : unmanaged
{
    public ValueArgument<T> Value;
    public ValueArgument<T> Fallback;

    public static bool IsValidGenericType => Coder<T>.SupportsFilterInvalid;

    public static T FallbackDefault => Coder<T>.Default;

    protected override T Compute(ExecutionContext context)
    {
        // Coder<T>.FilterInvalid decides whether Value counts as invalid and how Fallback takes
        // its place.
        return Coder<T>.FilterInvalid(Value.ReadValue(context), Fallback.ReadValue(context));
    }
}
