/*
 * Node that narrows a uint to ushort; in an unchecked context only the low 16 bits remain, so
 * 70000 becomes 4464.
 */
using System.Runtime.CompilerServices;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Casts;

[global::ProtoFlux.Core.ValueCast(typeof(uint), typeof(ushort))]
public class Cast_uint_To_ushort : ValueCast<uint, ushort>
{
    protected override ushort Compute(ExecutionContext context)
    {
        return (ushort)context.ReadValue(Input);
    }
}
