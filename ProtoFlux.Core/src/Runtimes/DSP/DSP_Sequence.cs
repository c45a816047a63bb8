/*
 * A linear chain of DSP actions that runs as one task on a context. A sequence can wait on buffers
 * from other sequences: each registered dependency allocates an input slot and raises a missing
 * counter, and SetDependency reports when the last one arrives so the caller can start the
 * sequence. RegisterDependency and RegisterResultDependency find the action that produces an
 * output and ask it to forward that output to another sequence's input slot or to a result index.
 * RunSequence maps the collected buffers as the context's inputs, then executes the actions in
 * order, giving each one the next action.
 */
using ProtoFlux.Core;
using System.Collections.Generic;

namespace ProtoFlux.Runtimes.DSP
{
    public abstract class DSP_Sequence<TNode, TSequence, TContext, TBuffer, TAction> where TNode : class, IDSP_Node<TBuffer, TContext> where TSequence : DSP_Sequence<TNode, TSequence, TContext, TBuffer, TAction> where TContext : DSP_Context<TBuffer, TContext> where TBuffer : DSP_Buffer where TAction : DSP_Action<TNode, TSequence, TContext, TBuffer, TAction>
    {
        /// <summary>
        /// Kept in execution order; a node may appear more than once, and FindAction picks the last
        /// occurrence.
        /// </summary>
        private List<TAction> _actions = new List<TAction>();
        /// <summary>
        /// Indexed by input index and padded with default entries, so slots can be filled in any
        /// order.
        /// </summary>
        private List<TBuffer> _dependencyBuffers = new List<TBuffer>();
        /// <summary>
        /// Decremented with Interlocked, because producing sequences may run on other tasks.
        /// </summary>
        private int _missingDependencies;

        public TNode? LastNode => _actions.Count == 0 ? null : _actions[_actions.Count - 1].Node;

        protected abstract TAction CreateAction(IDSP_Node node);

        internal void AllocateDependency(int inputIndex)
        {
            // For example, AllocateDependency(2) on an empty list adds three default slots and
            // raises the counter to 1.
            while (_dependencyBuffers.Count <= inputIndex)
                _dependencyBuffers.Add(default!);

            _missingDependencies += 1;
        }

        /// <summary>
        /// The slot must already have been allocated. Only the call that brings the counter to zero
        /// returns true, so exactly one caller sees that the sequence is ready.
        /// </summary>
        internal bool SetDependency(int inputIndex, TBuffer buffer)
        {
            _dependencyBuffers[inputIndex] = buffer;
            return System.Threading.Interlocked.Decrement(ref _missingDependencies) == 0;
        }

        internal void AddStep(TNode node)
        {
            // A node without an index mapping is only valid as the sequence's first step.
            if (_actions.Count > 0)
                throw new System.InvalidOperationException("Node without input and output index mapping can be only added when it's first in the sequence");

            AddStep(node, -1, -1);
        }

        internal void AddStep(IDSP_Node node, int inputIndex, int outputIndex)
        {
            var action = CreateAction(node);
            // An inputIndex or outputIndex of -1 means the step has no mapping on that side.
            action.MapInputOutput(inputIndex, outputIndex);

            _actions.Add(action);
        }

        internal void RegisterDependency(IOutput output, int inputIndex, TSequence targetSequence)
        {
            var action = FindAction(output);
            // The slot is counted before the producer is asked to forward, so the buffer can never
            // arrive before it is expected.
            targetSequence.AllocateDependency(inputIndex);
            // Converts the output to its linear index on the owning node, which is what the action
            // uses to select the buffer.
            int outputIndex = NodeHelper.FindLinearOutputIndex(output);
            action.RequestDepedency(targetSequence, inputIndex, outputIndex);
        }

        internal void RegisterResultDependency(IOutput output, int resultIndex)
        {
            var action = FindAction(output);
            int outputIndex = NodeHelper.FindLinearOutputIndex(output);
            action.RequestResultDependency(outputIndex, resultIndex);
        }

        internal TAction FindAction(IOutput output)
        {
            // Throws ArgumentException when the output belongs to a node of another runtime type.
            var node = output.OwnerNode as TNode;
            if (node == null)
                throw new System.ArgumentException($"Output's owner node isn't node of type {typeof(TNode)}");

            // Find the action that produces this output
            // (we have to do loop through the actions backwards to find the LAST action that produces the output)
            for (int i = _actions.Count - 1; i >= 0; i--)
            {
                if (_actions[i].Node == node)
                    return _actions[i];
            }

            throw new System.ArgumentException("No DSP Action produces given output");
        }

        /// <summary>
        /// The run is handed to the context's queue; the array context, for example, runs it on the
        /// thread pool.
        /// </summary>
        internal void ScheduleRun(TContext context)
        {
            context.EnqueueTask(RunSequence);
        }

        internal void RunSequence(TContext context)
        {
            // Dependency buffers are mapped as the context's inputs before the first action runs.
            context.MapInputBuffers(_dependencyBuffers);
            for (int i = 0; i < _actions.Count; i++)
            {
                var action = _actions[i];
                int forwardingIndex = i + 1;
                // The last action receives null as its next action.
                action.Execute(context, forwardingIndex == _actions.Count ? null! : _actions[forwardingIndex]);
            }
        }
    }
}
