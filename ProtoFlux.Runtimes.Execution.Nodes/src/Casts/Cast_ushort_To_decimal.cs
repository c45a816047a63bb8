/*
 * Node that reads a ushort and returns it as a decimal; every value from 0 to 65535 converts
 * exactly with no rounding.
 */
using System.Runtime.CompilerServices;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Casts;

[global::ProtoFlux.Core.ValueCast(typeof(ushort), typeof(decimal))]
public class Cast_ushort_To_decimal : ValueCast<ushort, decimal>
{
    protected override decimal Compute(ExecutionContext context)
    {
        return (decimal)context.ReadValue(Input);
    }
}
