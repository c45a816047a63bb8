using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using ExecutionContext = ProtoFlux.Runtimes.Execution.ExecutionContext;

namespace ProtoFlux.Runtimes.DSP;

/// <summary>
/// Context used when building a DSP program
/// </summary>
public abstract class DSP_BuildContext
{
	/// <summary>
	/// The <see cref="ExecutionContext"/> being used by the DSP program
	/// </summary>
	public ExecutionContext? ExecutionContext { get; protected set; }
}

/// <summary>
/// Context used when building a DSP program
/// </summary>
/// <typeparam name="TNode">The node type requried by the build context</typeparam>
/// <typeparam name="TSequence">The sequence type requried by the build context</typeparam>
/// <typeparam name="TContext">The DSP context requried by the build context</typeparam>
/// <typeparam name="TBuffer">The DSP buffer used by the build context</typeparam>
/// <typeparam name="TAction">The DSP action used by the build context's sequences</typeparam>
public abstract class DSP_BuildContext<TNode, TSequence, TContext, TBuffer, TAction> : DSP_BuildContext
	where TNode : class, IDSP_Node<TBuffer, TContext>
	where TSequence : DSP_Sequence<TNode, TSequence, TContext, TBuffer, TAction>, new()
	where TContext : DSP_Context<TBuffer, TContext>
	where TBuffer : DSP_Buffer
	where TAction : DSP_Action<TNode, TSequence, TContext, TBuffer, TAction>
{
	/// <summary>
	/// Maps each collected node to the sequence that holds it, so a node reached along several
	/// paths is collected only once.
	/// </summary>
	private Dictionary<TNode, TSequence> nodes = new Dictionary<TNode, TSequence>();

	/// <summary>
	/// All nodes that have been collected.
	/// </summary>
	public Dictionary<TNode, TSequence>.KeyCollection CollectedNodes => nodes.Keys;

	private List<TSequence> rootSequences = new List<TSequence>();

	/// <summary>
	/// Collects a given DSP output, marking it for computation.
	/// </summary>
	/// <remarks>
	/// NOTE: This collects all inputs to the output as well the entire chain of computation
	/// </remarks>
	/// <param name="outputs">The outputs to collect</param>
	/// <param name="executionContext">The execution context these outputs exist inside</param>
	/// <exception cref="ArgumentException">An output's owner node is not of the node type</exception>
	public void Collect(List<IOutput> outputs, ExecutionContext executionContext)
	{
		try
		{
			// ExecutionContext is set only while collecting, and the finally block clears it even
			// if an exception is thrown.
			ExecutionContext = executionContext;
			for (int i = 0; i < outputs.Count; i++)
			{
				TNode? node = outputs[i].OwnerNode as TNode;
				if (node is null)
				{
					throw new ArgumentException($"Output's owner node isn't node of type {typeof(TNode)}");
				}

				if (!nodes.TryGetValue(node, out TSequence? sequence))
				{
					sequence = Collect(node);
				}

				// The output's position in the list becomes its result index, which later reaches
				// the result handler.
				sequence.RegisterResultDependency(outputs[i], i);
			}
			// Execute waits for this many results before completing. A second call to Collect
			// overwrites the count.
			outputCount = outputs.Count;
		}
		finally
		{
			ExecutionContext = null;
		}
	}

	TSequence Collect(TNode node)
	{
		// Already collected nodes return their sequence, so shared inputs join the existing
		// sequence rather than being collected twice.
		if (nodes.TryGetValue(node, out TSequence? sequence))
		{
			return sequence;
		}

		TSequence? lastSequence = null;
		int lastSequenceInputIndex = -1;
		IOutput? lastSequenceOutput = null;
		bool createdNewSequence = false;

		void AddSequence(TSequence sequence, IOutput output, int inputIndex)
		{
			// A node extends an input's sequence in place only for its first linked input, when
			// that input comes straight from the sequence's last node. Any other input forces a
			// fresh sequence that depends on every input.
			if (createdNewSequence || output.OwnerNode != sequence.LastNode || lastSequence is not null)
			{
				if (!createdNewSequence)
				{
					createdNewSequence = true;
					// When the new sequence replaces the first candidate, that candidate is turned
					// into a dependency too, so it is not lost.
					TSequence newSequence = new TSequence();
					if (lastSequence is not null)
					{
						lastSequence.RegisterDependency(lastSequenceOutput!, lastSequenceInputIndex, newSequence);
					}
					lastSequence = newSequence;
				}
				sequence.RegisterDependency(output, inputIndex, lastSequence);
				return;
			}

			lastSequence = sequence;
			lastSequenceInputIndex = inputIndex;
			lastSequenceOutput = output;
		}

		// The node marks which conditional inputs it needs. Conditional inputs it leaves unmarked
		// are skipped and never collected.
		Span<bool> conditionalInputs = stackalloc bool[node.InputBufferCount];
		node.Collect(this, conditionalInputs);
		for (int inputIndex = 0; inputIndex < node.InputBufferCount; inputIndex++)
		{
			if (node.IsInputBufferConditional(inputIndex) && !conditionalInputs[inputIndex])
			{
				continue;
			}

			IOutput? inputOutput = node.GetInputBufferSource(inputIndex);
			if (inputOutput is null)
			{
				continue;
			}
			if (inputOutput.OwnerNode is not TNode inputNode)
			{
				throw new ArgumentException($"Output's owner node isn't node of type {typeof(TNode)}");
			}

			TSequence inputSequence = Collect(inputNode);
			AddSequence(inputSequence, inputOutput, inputIndex);
		}

		// A node with no collected inputs starts a root sequence, and roots are what Execute
		// schedules.
		if (lastSequence is null)
		{
			createdNewSequence = true;
			lastSequence = new TSequence();
			rootSequences.Add(lastSequence);
		}

		if (createdNewSequence)
		{
			lastSequence.AddStep(node);
		}
		else
		{
			// Extending in place records which input and output link the chain.
			int outputIndex = NodeHelper.FindLinearOutputIndex(lastSequenceOutput!);

			lastSequence.AddStep(node, lastSequenceInputIndex, outputIndex);
		}

		// Dictionary.Add throws if the node is already present. The guard at the top prevents that
		// unless collection loops back on itself.
		nodes.Add(node, lastSequence!);

		return lastSequence!;
	}

	private TaskCompletionSource<bool> completion;
	private DSP_ResultHandler<TBuffer>? resultHandler;
	int outputCount;
	int remainingOutputs;
	/// <summary>
	/// Executes the collected DSP operations.
	/// </summary>
	/// <remarks>
	/// Executes initial sequences with the given <paramref name="context"/> and
	/// their providing sequences. All results will be calculated before exiting the task
	/// and reported through the context's <see cref="DSP_Context{B, C}.ResultHandler"/>
	/// </remarks>
	/// <param name="context">The context to use for execution</param>
	/// <returns>A task that completes once all results are calculated</returns>
	public async Task Execute(TContext context)
	{
		// The remaining count starts fresh on each run. If outputCount is zero, no result ever
		// arrives, so there is nothing to wait for.
		remainingOutputs = outputCount;
		if (remainingOutputs == 0)
		{
			return;
		}
		completion = new TaskCompletionSource<bool>();
		resultHandler = context.ResultHandler;
		// Results are routed through HandleResult so outputs can be counted. The caller's handler
		// is restored in the finally block.
		context.ResultHandler = HandleResult;
		try
		{
			foreach (var sequence in rootSequences)
			{
				// Each root gets its own cloned context, and the clone copies the HandleResult
				// routing.
				sequence.ScheduleRun(context.CloneContext());
			}

			await completion.Task.ConfigureAwait(false);
		}
		finally
		{
			context.ResultHandler = resultHandler;
		}
	}

	void HandleResult(int index, TBuffer buffer)
	{
		try
		{
			resultHandler?.Invoke(index, buffer);
		}
		finally
		{
			// Results may arrive on several threads at once. The interlocked decrement lets
			// exactly one caller complete the task, even if the forwarded handler throws.
			if (Interlocked.Decrement(ref remainingOutputs) == 0)
			{
				completion.SetResult(true);
			}
		}
	}
}
