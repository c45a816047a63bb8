/*
 * Node that reads a ushort and returns it widened to int, so 65535 stays 65535 with no sign
 * change.
 */
using System.Runtime.CompilerServices;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Casts;

[global::ProtoFlux.Core.ValueCast(typeof(ushort), typeof(int))]
public class Cast_ushort_To_int : ValueCast<ushort, int>
{
    protected override int Compute(ExecutionContext context)
    {
        return context.ReadValue(Input);
    }
}
