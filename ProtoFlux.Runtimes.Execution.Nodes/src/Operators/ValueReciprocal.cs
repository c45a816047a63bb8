/*
 * Node that returns Coder<T>.Identity divided by its argument N, limited to floating-point scalars
 * and to vector, quaternion and matrix types whose base type is floating point.
 */
using System;
using Elements.Core;
using Elements.Data;
using Elements.Quantity;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators
{
    [NodeName("1/n", true)]
    [NodeCategory("Operators")]
    [NodeOverload("Core.Operators.Reciprocal")]
    [FeatureUpgradeReplacement("ColorManagement", 0, "color", "colorX")]
    public class ValueReciprocal<T> : ValueFunctionNode<ExecutionContext, T> where T : unmanaged
    {
        public static bool IsValidGenericType
		{
			get
			{
				if (!Coder<T>.SupportsDiv)
				{
					return false;
				}
				Type typeFromHandle = typeof(T);
				// Division support alone is not enough: a type is still rejected unless it is a
				// float-class primitive or a vector, quaternion or matrix type whose base type
				// classifies as float.
				if (TypeHelper.ClassifyPrimitive(typeFromHandle) == PrimitiveClass.Float)
				{
					return true;
				}
				if ((typeFromHandle.IsVectorType() || typeFromHandle.IsQuaternionType() || typeFromHandle.IsMatrixType()) && TypeHelper.ClassifyPrimitive(typeFromHandle.GetVectorBaseType()) == PrimitiveClass.Float)
				{
					return true;
				}
				return false;
			}
		}

		public ValueArgument<T> N;

		public static T NDefault => Coder<T>.Default;

		protected override T Compute(ExecutionContext context)
		{
			T val1 = 0.ReadValue<T>(context);
			// N is the divisor and Identity the dividend, the same operand order that
			// ValueOneMinus uses for subtraction.
			return Coder<T>.Div(Coder<T>.Identity, val1);
		}
    }
}
