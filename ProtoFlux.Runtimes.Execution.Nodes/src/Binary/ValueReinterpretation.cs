/*
 * Reinterprets the raw bits of one unmanaged value as another type, with no numeric conversion.
 * The argument is copied to a local and its address is read through a pointer of the target type.
 * The concrete nodes pair types of equal size: 2, 4 and 8 bytes.
 */
using ProtoFlux.Core;
using System;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Binary;

[NodeCategory("Utility/Binary")]
public abstract class ValueReinterpreter<TFrom, TTo> : ValueFunctionNode<ExecutionContext, TTo> where TFrom : unmanaged where TTo : unmanaged
{
	public ValueArgument<TFrom> Value;

	protected override unsafe TTo Compute(ExecutionContext context)
	{
		TFrom arg = Value.Read(context);
		// For a float input of 1.0, FloatAsUInt returns 0x3F800000, its IEEE 754 bit pattern,
		// rather than 1.
		return *(TTo*)(&arg);
	}
}
public class HalfAsUShort : ValueReinterpreter<Half, ushort>
{
}
public class FloatAsUInt : ValueReinterpreter<float, uint>
{
}
public class DoubleAsULong : ValueReinterpreter<double, ulong>
{
}
public class UShortAsHalf : ValueReinterpreter<ushort, Half>
{
}
public class UIntAsFloat : ValueReinterpreter<uint, float>
{
}
public class ULongAsDouble : ValueReinterpreter<ulong, double>
{
}
