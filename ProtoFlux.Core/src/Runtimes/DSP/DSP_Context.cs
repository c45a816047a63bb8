using System;
using System.Collections.Generic;
using System.Linq;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.DSP;

/// <summary>
/// A base DSP context that holds the buffer state of execution
/// </summary>
/// <typeparam name="B">The buffer type used</typeparam>
/// <typeparam name="C">The context type used (In a recursive manner so this can return itself)</typeparam>
public abstract class DSP_Context<B, C>
	where B : DSP_Buffer
	where C : DSP_Context<B, C>
{
	/// <summary>
	/// The work scheduling required by <see cref="ProtoFlux.Runtimes.DSP.DSP_Context{B, C}"/>
	/// </summary>
	/// <remarks>
	/// This usually uses a WorkQueue of some form.
	/// </remarks>
	/// <param name="task">The task being run</param>
	public abstract void EnqueueTask(Action<C> task);

	/// <inheritdoc cref="ProtoFlux.Runtimes.Execution.ExecutionContext"/>
	public ExecutionContext? ExecutionContext { get; set; }

	/// <inheritdoc cref="DSP_ResultHandler{B}"/>
	public DSP_ResultHandler<B>? ResultHandler { get; set; }

	/// <summary>
	/// Creates a clone of this buffer. Required for sharing outputs.
	/// </summary>
	public abstract B CloneBuffer(B buffer);

	/// <summary>
	/// The buffer recycling required by <see cref="ProtoFlux.Runtimes.DSP.DSP_Context{B, C}"/>
	/// </summary>
	/// <remarks>
	/// This usually completes a work item to recycle the buffer.
	/// </remarks>
	/// <param name="buffer">The buffer being recycled</param>
	protected abstract void RecycleBuffer(B buffer);

	/// <summary>
	/// This throws if no ResultHandler is set.
	/// </summary>
	internal void SetResult(int resultIndex, B buffer)
	{
		ResultHandler(resultIndex, buffer);
	}

	List<B> inputBuffers = new List<B>();
	List<B> outputBuffers = new List<B>();
	/// <summary>
	/// Per output index, this holds the input index whose buffer was reused as that output, or -1
	/// when it is not shared.
	/// </summary>
	List<int> sharedOutputBuffers = new List<int>();

	/// <summary>
	/// Gets an input buffer for this context. Must have been previously been set through <see cref="SetOutputBuffer(int, B?)"/>
	/// </summary>
	/// <param name="index">The index of the buffer</param>
	/// <returns>The input buffer set previously</returns>
	public B GetInputBuffer(int index) => inputBuffers[index];
	/// <summary>
	/// Gets an output buffer for this context. Must have been previously been set through <see cref="SetOutputBuffer(int, B?)"/>
	/// </summary>
	/// <param name="index">The index of the buffer</param>
	/// <returns>The output buffer set previously</returns>
	public B GetOutputBuffer(int index) => outputBuffers[index];
	/// <summary>
	/// Tries to get an input buffer for this context. Must have been previously been set through <see cref="SetOutputBuffer(int, B?)"/>
	/// </summary>
	/// <param name="index">The index of the buffer</param>
	/// <returns>The input buffer set previously or null if not set</returns>
	public B? TryGetInputBuffer(int index) => inputBuffers.Count > index ? inputBuffers[index] : null;
	/// <summary>
	/// Tries to get an output buffer for this context. Must have been previously been set through <see cref="SetOutputBuffer(int, B?)"/>
	/// </summary>
	/// <param name="index">The index of the buffer</param>
	/// <returns>The output buffer set previously</returns>
	public B? TryGetOutputBuffer(int index) => outputBuffers.Count > index ? outputBuffers[index] : null;
	/// <summary>
	/// Gets either an already established output buffer or tries to get one from inputs to reuse.
	/// </summary>
	/// <remarks>
	/// Reusing an input buffer may be useful to minimize allocations if the input is no longer required. This only reuses uniquely owned buffers via the filter (IE Buffers not shared and not from <see cref="ClearOutputBuffer(int)"/> previously).
	/// Additionally, this buffer cannot be used multiple times as input buffer references outside the context may exist still. (This checks the output buffer for it and makes sure it's not registered in the output)
	/// </remarks>
	/// <param name="index">The target index of the buffer in the output</param>
	/// <param name="filter">The filter used to find a usable buffer in the input</param>
	/// <returns>The output buffer or an input buffer to be reused</returns>
	public B? TryGetOutputBufferOrReuseInput(int index, Predicate<B> filter)
	{
		B? buffer = TryGetOutputBuffer(index);
		// An existing output buffer always wins over reuse.
		if (buffer is not null) return buffer;

		for (int inputIndex = 0; inputIndex < inputBuffers.Count; inputIndex++)
		{
			buffer = inputBuffers[inputIndex];
			//only reuse if we haven't reused it in this context. In theory we could reuse it in multiple contexts, but that can cause race conditions and must be verified manually
			if (buffer is not null && filter(buffer))
			{
				bool alreadyUsed = false;
				// A reference check across all outputs stops one input buffer from backing two
				// outputs.
				for (int i = 0; i < outputBuffers.Count; i++)
				{
					if (Object.ReferenceEquals(buffer, outputBuffers[i]))
					{
						alreadyUsed = true;
						break;
					}
				}
				if (!alreadyUsed)
				{
					SetOutputBuffer(index, buffer);
					//its okay if moving from a lower input index to a higher one if the higher one would be invalid, that would logically be a mutation in place
					while (sharedOutputBuffers.Count <= index) sharedOutputBuffers.Add(-1);
					sharedOutputBuffers[index] = inputIndex;

					return buffer;
				}
			}
		}

		return null;
	}
	/// <summary>
	/// Sets the output buffer for a given index
	/// </summary>
	/// <remarks>
	/// Output buffers are usually provided by a node. They will be sent to a receiving sequence
	/// </remarks>
	/// <param name="index">The index of the output buffer</param>
	/// <param name="buffer">The output buffer to set</param>
	public void SetOutputBuffer(int index, B buffer)
	{
		while (outputBuffers.Count <= index) outputBuffers.Add(null);
		outputBuffers[index] = buffer;
	}
	/// <summary>
	/// Maps input buffers for functions to access
	/// </summary>
	/// <remarks>
	/// Input buffers are given remapped indicies within the context for functions to use. On a new context they will have to be remapped anyway.
	/// </remarks>
	/// <param name="buffers">The input buffers to map</param>
	/// <exception cref="InvalidOperationException">Input buffers were already mapped</exception>
	public void MapInputBuffers(List<B> buffers)
	{
		// Mapping is allowed only once per context. RemapBuffersAndRecycle or RecycleBuffers must
		// empty the list first.
		if (inputBuffers.Count > 0)
			throw new InvalidOperationException("Input buffers are already mapped, cannot map new set");
		foreach (var buffer in buffers)
		{
			inputBuffers.Add(buffer);
		}
	}

	/// <summary>
	/// Remaps the buffers and recycles any unused buffers.
	/// </summary>
	/// <remarks>
	/// Used for operators to clean up after execution and passthrough-like nodes (<see langword="in"/> like <see cref="ProtoFlux.Nodes.Math.Operators.NegationNode"/>)
	/// </remarks>
	/// <param name="outputIndex">the output buffer index to remap to <paramref name="inputIndex"/></param>
	/// <param name="inputIndex">the input buffer index to use for outputs and clean inputs</param>
	public void RemapBuffersAndRecycle(int outputIndex, int inputIndex)
	{
		// This buffer survives and becomes the single input. Every other distinct buffer is
		// recycled.
		B selectedBuffer = outputBuffers[outputIndex];

		for (int i = 0; i < inputBuffers.Count; i++)
		{
			var buffer = inputBuffers[i];
			if (buffer is not null && !Object.ReferenceEquals(buffer, selectedBuffer))
			{
				RecycleBuffer(inputBuffers[i]);
			}
			// Slots are nulled instead of removed; the resize below then sets the count.
			inputBuffers[i] = null;
		}

		for (int i = 0; i < outputBuffers.Count; i++)
		{
			var buffer = outputBuffers[i];
			if (buffer is not null && !Object.ReferenceEquals(buffer, selectedBuffer))
			{
				RecycleBuffer(outputBuffers[i]);
			}
			outputBuffers[i] = null;
		}

		// Both lists are trimmed or padded to exactly index + 1 entries. With inputIndex 2,
		// inputBuffers ends as [null, null, selected].
		EnsureInputBufferCountForIndex(inputIndex);
		EnsureOutputBufferCountForIndex(outputIndex);
		// All sharing records are dropped, since the selected buffer now lives only as an input.
		sharedOutputBuffers.Clear();

		inputBuffers[inputIndex] = selectedBuffer;
	}

	/// <summary>
	/// Recycles all buffers contained in this context.
	/// </summary>
	/// <remarks>
	/// Done once all output nodes are complete. Passing outputs out of this context will use clones since it may be recycled at any time.
	/// </remarks>
	public void RecycleBuffers()
	{
		for (int i = 0; i < inputBuffers.Count; i++)
		{
			if (inputBuffers[i] is not null)
			{
				RecycleBuffer(inputBuffers[i]);
			}
		}
		for (int i = 0; i < outputBuffers.Count; i++)
		{
			if (outputBuffers[i] is not null)
			{
				RecycleBuffer(outputBuffers[i]);
			}
		}
		inputBuffers.Clear();
		outputBuffers.Clear();
		sharedOutputBuffers.Clear();
	}

	/// <summary>
	/// Removes the buffer at an index, so that they may be reused later.
	/// </summary>
	/// <remarks>
	/// While output buffers being given to receiving sequences are usually owned by a given node through <see cref="IDSP_Action{B, C}.OutputBuffers(C?)"/>, direct derivations of buffers like in <see cref="ProtoFlux.Nodes.Math.Operators.NegationNode"/> must be explicitly cleared to be reused by operators. If a buffer is not manually cleared, it may be reused over previous data, causing issues like ghosting, not to mention it would be dangerous due to race conditions this non-recycled buffer may remain in circulation.
	/// </remarks>
	/// <param name="index">The index to clear</param>
	public void ClearOutputBuffer(int index)
	{
		// A shared output is detached from its input slot, so recycling the input later does not
		// reach a buffer still in use.
		if (sharedOutputBuffers.Count > index && sharedOutputBuffers[index] >= 0)
		{
			//the same input/output buffer was used, recycling the output would recycle the input (which may be needed later), so we need to explicitly clear it instead
			inputBuffers[sharedOutputBuffers[index]] = null;
			sharedOutputBuffers[index] = -1;
		}
		// The slot is nulled without recycling, so ownership of the buffer passes to the caller.
		outputBuffers[index] = null;
	}

	void EnsureInputBufferCountForIndex(int index)
	{
		EnsureBufferCountForIndex(inputBuffers, index);
	}

	void EnsureOutputBufferCountForIndex(int index)
	{
		EnsureBufferCountForIndex(outputBuffers, index);
	}
	/// <summary>
	/// This sets the count to exactly index + 1. It trims longer lists and pads shorter ones with
	/// nulls.
	/// </summary>
	void EnsureBufferCountForIndex(List<B> list, int index)
	{
		while (list.Count > index)
		{
			list.RemoveAt(list.Count - 1);
		}
		while (list.Count <= index)
		{
			list.Add(null);
		}
	}

	/// <inheritdoc cref="CloneSelf"/>
	public C CloneContext()
	{
		C clone = CloneSelf();

		// Buffers are not copied, so the clone starts with empty buffer lists.
		clone.ExecutionContext = this.ExecutionContext;
		clone.ResultHandler = this.ResultHandler;

		return clone;
	}
	/// <summary>
	/// Cloning implementation required by <see cref="CloneContext"/>
	/// </summary>
	/// <remarks>
	/// Only constructs a context and returns it. This will automatically setup the context with values in <see cref="CloneContext"/>
	/// </remarks>
	/// <returns>The constructed clone</returns>
	protected abstract C CloneSelf();

	/// <summary>
	/// Recycles the context and buffers. Done once all results have been calculated.
	/// </summary>
	public virtual void RecycleContext()
	{
		RecycleBuffers();
		ExecutionContext = null;
		ResultHandler = null;
	}
}
