/*
 * Node that reads a ushort and returns it as a double through implicit widening, exact for every
 * value 0 to 65535.
 */
using System.Runtime.CompilerServices;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Casts;

[global::ProtoFlux.Core.ValueCast(typeof(ushort), typeof(double))]
public class Cast_ushort_To_double : ValueCast<ushort, double>
{
    protected override double Compute(ExecutionContext context)
    {
        return context.ReadValue(Input);
    }
}
