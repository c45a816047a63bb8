/*
 * Node that reads two unmanaged value arguments, A and B, and returns Coder<T>.GreaterOrEqual(A,
 * B); any T whose Coder supports comparison is accepted.
 */
using System;
using Elements.Core;
using Elements.Data;
using Elements.Quantity;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators
{
    /// <summary>
    /// Each of the nine attributes pairs a fully qualified type name with a one-element type array,
    /// covering uint, ulong, int, long, float, double, decimal, DateTime and TimeSpan; all nine are
    /// unmanaged structs, so each one satisfies this class's constraint.
    /// </summary>
    [OldTypeSpecialization("ProtoFlux.Runtimes.Execution.Nodes.Operators.GreaterOrEqual_Uint", new Type[]
	{
		typeof(uint)
	})]
	[OldTypeSpecialization("ProtoFlux.Runtimes.Execution.Nodes.Operators.GreaterOrEqual_Ulong", new Type[]
	{
		typeof(ulong)
	})]
	[OldTypeSpecialization("ProtoFlux.Runtimes.Execution.Nodes.Operators.GreaterOrEqual_Int", new Type[]
	{
		typeof(int)
	})]
	[OldTypeSpecialization("ProtoFlux.Runtimes.Execution.Nodes.Operators.GreaterOrEqual_Long", new Type[]
	{
		typeof(long)
	})]
	[OldTypeSpecialization("ProtoFlux.Runtimes.Execution.Nodes.Operators.GreaterOrEqual_Float", new Type[]
	{
		typeof(float)
	})]
	[OldTypeSpecialization("ProtoFlux.Runtimes.Execution.Nodes.Operators.GreaterOrEqual_Double", new Type[]
	{
		typeof(double)
	})]
	[OldTypeSpecialization("ProtoFlux.Runtimes.Execution.Nodes.Operators.GreaterOrEqual_Decimal", new Type[]
	{
		typeof(decimal)
	})]
	[OldTypeSpecialization("ProtoFlux.Runtimes.Execution.Nodes.Operators.GreaterOrEqual_DateTime", new Type[]
	{
		typeof(DateTime)
	})]
	[OldTypeSpecialization("ProtoFlux.Runtimes.Execution.Nodes.Operators.GreaterOrEqual_TimeSpan", new Type[]
	{
		typeof(TimeSpan)
	})]
	[NodeName("≥", true)]
    [NodeCategory("Operators")]
    [NodeOverload("Core.Operators.GreaterOrEqual")]
    public class ValueGreaterOrEqual<T> : ValueFunctionNode<ExecutionContext, bool> where T : unmanaged
    {
        // Unlike the object variant, this check does not exclude string, because the unmanaged
        // constraint already rules string out.
        public static bool IsValidGenericType
		{
			get
			{
				if (!Coder<T>.SupportsComparison)
				{
					return false;
				}
				return true;
			}
		}

		public ValueArgument<T> A;

		public ValueArgument<T> B;

		protected override bool Compute(ExecutionContext context)
		{
			// Index 0 and index 1 read A and B in declaration order; A stays the left operand, so
			// swapping these reads would compare B against A.
			T val1 = 0.ReadValue<T>(context);
			T val2 = 1.ReadValue<T>(context);
			return Coder<T>.GreaterOrEqual(val1, val2);
		}
    }
}
