/*
 * Generic DSP runtime that computes requested outputs in a single pass. It collects the graph of
 * DSP nodes those outputs need, makes sure every execution-runtime value those nodes read has been
 * evaluated, and then runs the built graph on the context. The whole pass is bracketed in a stack
 * frame of the attached ExecutionRuntime, which must be set before Process is called. The
 * single-output overload captures its result buffer through a handler installed on the context.
 */
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ProtoFlux.Runtimes.DSP
{
    public abstract class DSP_Runtime<TNode, TContext, TBuffer, TBuildContext, TSequence, TAction, TExecutionContext> :
        NodeRuntime<TNode>, IExecutionRuntimeInterop
        where TNode : class, IDSP_Node<TBuffer, TContext>
        where TContext : DSP_Context<TBuffer, TContext>
        where TBuffer : DSP_Buffer
        where TBuildContext : DSP_BuildContext<TNode, TSequence, TContext, TBuffer, TAction>, new()
        where TSequence : DSP_Sequence<TNode, TSequence, TContext, TBuffer, TAction>, new()
        where TAction : DSP_Action<TNode, TSequence, TContext, TBuffer, TAction>
        where TExecutionContext : ExecutionContext
    {
        /// <summary>
        /// Always true for DSP runtimes.
        /// </summary>
        public bool InputNodesMustBeLocal => true;

        public ExecutionRuntime<TExecutionContext> ExecutionRuntime { get; set; }

        public async Task<TBuffer> Process(IOutput output, TContext context)
        {
            // The result stays default when no buffer is reported; the handler ignores the index
            // and keeps the last buffer it receives.
            TBuffer result = default!;
            // Installing the handler replaces any handler already set on the context.
            context.ResultHandler = new DSP_ResultHandler<TBuffer>((index, buffer) => result = buffer);
            await Process([output], context).ConfigureAwait(false);
            return result;
        }

        public async Task Process(List<IOutput> outputs, TContext context)
        {
            // A new build context is created for each call, so no graph state carries over between
            // calls.
            TBuildContext buildContext = new TBuildContext();
            // The cast throws if the context carries an execution context of a different type.
            var executionContext = (TExecutionContext)context.ExecutionContext;

            // We need to do a execution stack frame, because we're going to execution nodes that don't have actions
            ExecutionRuntime.BeginStackFrame(executionContext);

            // Collect the DSP graph that is required to compute the outputs
            buildContext.Collect(outputs, context.ExecutionContext);

            // Only nodes flagged in their metadata as having execution entry points are walked.
            foreach (var node in buildContext.CollectedNodes)
            {
                if (node.HasExecutionEntryPoints)
                {
                    var metadata = node.Metadata;

                    // Ensure fixed inputs
                    for (int i = 0; i < metadata.FixedInputCount; i++)
                    {
                        // Only inputs marked with ExecutionInputAttribute are evaluated here;
                        // buffer inputs are computed by the graph itself.
                        if (metadata.FixedInputs[i].CrossRuntime is ExecutionInputAttribute)
                        {
                            var input = node.GetInputSource(i);
                            // Unconnected inputs are skipped.
                            if (input != null)
                                ExecutionRuntime.EnsureEvaluated(input, executionContext);
                        }
                    }

                    // Ensure dynamic inputs
                    for (int i = 0; i < metadata.DynamicInputCount; i++)
                    {
                        if (metadata.DynamicInputs[i].CrossRuntime is ExecutionInputAttribute)
                        {
                            // Every connected element of an execution-input list is evaluated, not
                            // just the first one.
                            var inputList = node.GetInputList(i);
                            for (int j = 0; j < inputList.Count; j++)
                            {
                                var input = inputList.GetInputSource(j);
                                if (input != null)
                                    ExecutionRuntime.EnsureEvaluated(input, executionContext);
                            }
                        }
                    }
                }
            }

            // Execute the built graph
            await buildContext.Execute(context).ConfigureAwait(false);
            // Closes the frame opened before collection, once the graph has finished executing.
            ExecutionRuntime.EndStackFrame((TExecutionContext)context.ExecutionContext);
        }
    }
}
