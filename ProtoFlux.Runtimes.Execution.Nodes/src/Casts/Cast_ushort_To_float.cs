/*
 * Node that reads a ushort and returns it as a float through implicit widening, exact for every
 * value 0 to 65535.
 */
using System.Runtime.CompilerServices;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Casts;

[global::ProtoFlux.Core.ValueCast(typeof(ushort), typeof(float))]
public class Cast_ushort_To_float : ValueCast<ushort, float>
{
    protected override float Compute(ExecutionContext context)
    {
        return context.ReadValue(Input);
    }
}
