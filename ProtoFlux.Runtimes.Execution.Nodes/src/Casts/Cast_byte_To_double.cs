/*
 * Node that reads a byte and returns it as a double through implicit widening, exact for every
 * value 0 to 255.
 */
using System.Runtime.CompilerServices;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Casts;

[global::ProtoFlux.Core.ValueCast(typeof(byte), typeof(double))]
public class Cast_byte_To_double : ValueCast<byte, double>
{
    protected override double Compute(ExecutionContext context)
    {
        return context.ReadValue(Input);
    }
}
