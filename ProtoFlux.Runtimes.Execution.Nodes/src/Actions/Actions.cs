/*
 * Flow and action nodes: PulseRandom picks one of its continuations at random, and the increment
 * and decrement nodes read a variable, step it by Coder<T>.Identity and pass the result on through
 * WriteBase. Each concrete step node only says where its variable comes from: either it is
 * evaluated from an input on every run, or it is taken from a reference's target. IncrementBase
 * and DecrementBase say how the new value is computed from the old one.
 */
using System;
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using ProtoFlux.Runtimes.Execution.Nodes;

namespace ProtoFlux.Runtimes.Execution.Nodes.Actions
{
	[NodeCategory("Flow")]
	public class PulseRandom : ActionNode<ExecutionContext>
	{
		public readonly ContinuationList Impulses;

		/// <summary>
		/// Returns the continuation to run next. With no impulses it returns null, and with exactly
		/// one it skips the random draw and uses index 0.
		/// </summary>
		protected override IOperation Run(ExecutionContext context)
		{
			if (Impulses.Count == 0)
			{
				return null;
			}
			if (Impulses.Count == 1)
			{
				return Impulses.GetImpulseTarget(0);
			}
			// With several impulses the index comes from RandomX.Range over the count, so each run
			// may pick a different continuation.
			int index = RandomX.Range(Impulses.Count);
			return Impulses.GetImpulseTarget(index);
		}

		public PulseRandom()
		{
			Impulses = new ContinuationList();
		}
	}

	[NodeCategory("Actions/Indirect")]
	[NodeName("Indirect Increment")]
	[NodeOverload("Core.IndirectIncrement")]
	public class ValueIndirectIncrement<C, T> : IncrementBase<C, T> where C : ExecutionContext where T : unmanaged
	{
		public ObjectInput<IVariable<C, T>> Variable;

		/// <summary>
		/// The input is evaluated on every run, so the variable that gets written can differ
		/// between executions.
		/// </summary>
		protected override IVariable<C, T> GetVariable(C context)
		{
			return Variable.Evaluate(context);
		}
	}

	[NodeCategory("Actions/Indirect")]
	[NodeName("Indirect Decrement")]
	[NodeOverload("Core.IndirectDecrement")]
	public class ValueIndirectDecrement<C, T> : DecrementBase<C, T> where C : ExecutionContext where T : unmanaged
	{
		public ObjectInput<IVariable<C, T>> Variable;

		protected override IVariable<C, T> GetVariable(C context)
		{
			return Variable.Evaluate(context);
		}
	}

	[NodeCategory("Actions")]
	[NodeName("++")]
	[NodeOverload("Core.Increment")]
	public class ValueIncrement<C, T> : IncrementBase<C, T> where C : ExecutionContext where T : unmanaged
	{
		public Reference<IVariable<C, T>> Variable;

		protected override IVariable<C, T> GetVariable(C context)
		{
			return Variable.Target;
		}
	}

	[NodeCategory("Actions")]
	[NodeName("--")]
	[NodeOverload("Core.Decrement")]
	public class ValueDecrement<C, T> : DecrementBase<C, T> where C : ExecutionContext where T : unmanaged
	{
		public Reference<IVariable<C, T>> Variable;

		protected override IVariable<C, T> GetVariable(C context)
		{
			return Variable.Target;
		}
	}

	public abstract class DecrementBase<C, T> : WriteBase<C, T> where C : ExecutionContext where T : unmanaged
	{
		protected override T GetValue(IVariable<C, T> variable, C context)
		{
			// The new value is the current read minus Coder<T>.Identity; IncrementBase below is
			// the same with addition.
			return Coder<T>.Sub(variable.Read(context), Coder<T>.Identity);
		}
	}

	public abstract class IncrementBase<C, T> : WriteBase<C, T> where C : ExecutionContext where T : unmanaged
	{
		protected override T GetValue(IVariable<C, T> variable, C context)
		{
			return Coder<T>.Add(variable.Read(context), Coder<T>.Identity);
		}
	}

	/// <summary>
	/// Fixes the context type to ExecutionContext so only T must be given; the three classes below
	/// do the same.
	/// </summary>
	public class ValueIndirectIncrement<T> : ValueIndirectIncrement<ExecutionContext, T> where T : unmanaged
	{
	}

	public class ValueIndirectDecrement<T> : ValueIndirectDecrement<ExecutionContext, T> where T : unmanaged
	{
	}

	public class ValueIncrement<T> : ValueIncrement<ExecutionContext, T> where T : unmanaged
	{
	}

	public class ValueDecrement<T> : ValueDecrement<ExecutionContext, T> where T : unmanaged
	{
	}
}
