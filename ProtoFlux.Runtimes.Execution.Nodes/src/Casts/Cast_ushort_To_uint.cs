/*
 * Node that reads a ushort and returns it widened to uint; every value 0 to 65535 is kept
 * unchanged.
 */
using System.Runtime.CompilerServices;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Casts;

[global::ProtoFlux.Core.ValueCast(typeof(ushort), typeof(uint))]
public class Cast_ushort_To_uint : ValueCast<ushort, uint>
{
    protected override uint Compute(ExecutionContext context)
    {
        return context.ReadValue(Input);
    }
}
