/*
 * Node that reads a ushort and returns it widened to ulong; every value 0 to 65535 is kept
 * unchanged.
 */
using System.Runtime.CompilerServices;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Casts;

[global::ProtoFlux.Core.ValueCast(typeof(ushort), typeof(ulong))]
public class Cast_ushort_To_ulong : ValueCast<ushort, ulong>
{
    protected override ulong Compute(ExecutionContext context)
    {
        return context.ReadValue(Input);
    }
}
