/*
 * Compiles the nodes needed for some outputs into a flat list of steps that compute them on the
 * context's value and object stacks, then replays that list. A sequence is made either for a set
 * of requested outputs (the root form, Index -1) or for one node at a given index. Analyze walks
 * input sources and marks the nodes each sequence evaluates. Build emits steps in post-order,
 * adding default-value pushes, local-storage loads and calls into other sequences. Evaluate runs
 * the steps, and the EvaluateValue/EvaluateObject helpers take the result from the stack or from
 * local storage.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution
{
    internal class EvaluationSequence<C> where C : ExecutionContext
    {
        public ExecutionRuntime<C> Runtime { get; private set; }
        public int Index { get; private set; }
        public bool IsLocal { get; private set; }

        /// <summary>
        /// Nodes the sequence starts from: the owners of the requested outputs in the root form, or
        /// the single node in the per-node form.
        /// </summary>
        private HashSet<IExecutionNode<C>> rootNodes = new ();
        /// <summary>
        /// In the per-node form this node's evaluated flag guards a local sequence against running
        /// twice in one pass.
        /// </summary>
        private IExecutionNode<C>? firstNode;
        private bool isRoot = false;
        /// <summary>
        /// Set only by the root constructor; Build reads it to emit loads for outputs whose value
        /// ends up in local storage.
        /// </summary>
        private List<IOutput> outputs;
        /// <summary>
        /// Steps in execution order; each pairs a node with the stack layout and stack sizes it is
        /// run with.
        /// </summary>
        private List<EvaluationAction<C>> evaluationSequence = new ();

        public EvaluationSequence(ExecutionRuntime<C> runtime, List<IOutput> outputs)
        {
            this.Runtime = runtime;
            this.Index = -1;

            this.outputs = outputs;
            isRoot = true;
            // Several outputs can share one node, so the set keeps each owner once, while
            // firstNode is the owner of the first matching output.
            foreach (var output in outputs)
            {
                if (output.OwnerNode is IExecutionNode<C> node)
                {
                    rootNodes.Add(node);
                    if (firstNode is null) firstNode = node;
                }
            }
        }

        public EvaluationSequence(ExecutionRuntime<C> runtime, IExecutionNode<C> node, int index)
        {
            this.Runtime = runtime;
            this.Index = index;
            rootNodes.Add(node);
            firstNode = node;
            // A node that cannot be evaluated produces its outputs some other way, so its results
            // are read from local storage rather than the stack.
            if (!node.CanBeEvaluated)
                MarkLocal();
        }

        internal void MarkLocal()
        {
            IsLocal = true;
        }

        internal void Analyze(EvaluationAnalysisContext<C> context)
        {
            foreach (var rootNode in rootNodes)
            {
                // For the root form, a root node already claimed in the analysis context is not
                // walked again.
                if (isRoot && context.MarkNodeEvaluated(rootNode, this, false)) continue;

                AnalyzeRecursive(rootNode, context);
            }
        }

        private void AnalyzeRecursive(IExecutionNode<C> node, EvaluationAnalysisContext<C> context)
        {
            if (!node.CanBeEvaluated) return;
            for (int i = 0; i < node.InputCount; i++)
            {
                var source = node.GetInputSource(i);
                // Unconnected inputs and data imports have no upstream node to analyse.
                if (source is not null && source.OwnerNode is not DataImportNode)
                {
                    var sourceNode = (IExecutionNode<C>)source.OwnerNode;
                    var isConditional = node.IsInputConditional(i);
                    // Recursion stops at nodes already marked, and conditional inputs are marked
                    // but not followed further, since their upstream is not part of this
                    // sequence's unconditional path.
                    if (context.MarkNodeEvaluated(sourceNode, this, isConditional) || isConditional) continue;
                    AnalyzeRecursive(sourceNode, context);
                }
            }
        }

        internal void Build(EvaluationBuildContext<C> context)
        {
            foreach (var rootNode in rootNodes)
            {
                if (Runtime.IsLocalNode(rootNode))
                    MarkLocal();

                bool result = BuildRecursive(rootNode, context);

                // A false result means the root node's value was left in local storage instead of
                // on the stack, so a load step is added for each requested output of that node.
                if (isRoot && !result)
                {
                    for (int i = 0; i < outputs.Count; i++)
                    {
                        var output = outputs[i];
                        if (output.OwnerNode != rootNode) continue;

                        switch (output.OutputDataClass)
                        {
                            case DataClass.Value:
                                // Value outputs load as many bytes as their type occupies; object
                                // outputs load one slot.
                                evaluationSequence.Add(new(new LoadValueFromLocal<C>(ExecutionHelper.SizeOf(output.OutputType), Runtime.GetLocalValueMapping(output))));
                                break;
                            case DataClass.Object:
                                evaluationSequence.Add(new(new LoadObjectFromLocal<C>(1, Runtime.GetLocalValueMapping(output))));
                                break;
                            default:
                                throw new NotImplementedException("Unsupported data class: " + output.OutputDataClass);
                        }
                    }
                }
            }
        }

        private bool BuildRecursive(IExecutionNode<C> node, EvaluationBuildContext<C> context)
        {
            if (!node.CanBeEvaluated) return false;

            // The layout gives one stack offset per argument; a negative entry is relative to the
            // top of the value or object stack, and other entries are local-storage mappings
            // written below.
            var layout = node.GetDefaultStackLayout();
            short valueSize = 0;
            short objectCount = 0;

            bool isLayoutCopied = false;
            bool isLocal = false;

            var argCount = node.ArgumentCount;
            // Dynamic inputs beyond the fixed ones need a layout built here. They are pushed after
            // the fixed ones, so they are numbered backward from the stack top and every fixed
            // offset is moved down by their total size. Example: a fixed layout [-4] plus dynamic
            // value inputs of size 4 and 8 gives entry 2 = -8, entry 1 = -12, and entry 0 = -4 +
            // -12 = -16.
            if (argCount > node.FixedInputCount)
            {
                var fixedLayout = new short[argCount];
                isLayoutCopied = true;
                if (layout is not null)
                {
                    Array.Copy(layout, fixedLayout, layout.Length);
                }
                int i = layout is not null ? layout.Length : 0;
                int valStackSize = 0;
                int objStackSize = 0;
                for (int dynIndex = argCount - 1; dynIndex >= i; dynIndex--)
                {
                    switch (node.GetInputTypeClass(dynIndex))
                    {
                        case DataClass.Value:
                            valStackSize -= node.GetValueInputSize(dynIndex);
                            fixedLayout[dynIndex] = (short)valStackSize;
                            break;
                        case DataClass.Object:
                            objStackSize -= 1;
                            fixedLayout[dynIndex] = (short)objStackSize;
                            break;
                        default:
                            throw new NotSupportedException("Unsupported data class: " + node.GetInputTypeClass(dynIndex));
                    }
                }
                for (int j = 0; j < i; j++)
                {
                    switch (node.GetInputTypeClass(j))
                    {
                        case DataClass.Value:
                            fixedLayout[j] += (short)valStackSize;
                            break;
                        case DataClass.Object:
                            fixedLayout[j] += (short)objStackSize;
                            break;
                        default:
                            throw new NotSupportedException("Unsupported data class: " + node.GetInputTypeClass(j));
                    }
                }
                layout = fixedLayout;
            }

            // A local node's result lives in local storage. It is computed in this sequence only
            // if this is that node's own sequence, or if the node has no sequence and has not yet
            // been built in this build pass.
            if (Runtime.IsLocalNode(node))
            {
                if (Runtime.GetSequence(node) is EvaluationSequence<C> sequence)
                {
                    if(sequence == this)
                    {
                        isLocal = true;
                    }
                    else
                    {
                        // Another sequence owns this node, so a step runs that sequence, and false
                        // tells the caller to read the value from local storage rather than the
                        // stack.
                        evaluationSequence.Add(new(new EvaluateSequence<C>(sequence), null, 0, 0));
                        return false;
                    }
                }
                else
                {
                    // A node already emitted in this build pass is not emitted again; its value is
                    // already in local storage.
                    if (context.MarkEvaluated(node))
                        return false;
                    isLocal = true;
                }
            }

            for (int i = 0; i < node.InputCount; i++)
            {
                if (node.IsInputConditional(i))
                    continue;
                var source = node.GetInputSource(i);
                if (source is not null)
                {
                    // A true return means the source left its result on the stack, so its size
                    // counts toward what this node pops.
                    if (source.OwnerNode is not DataImportNode
                        && BuildRecursive((IExecutionNode<C>)source.OwnerNode, context))
                    {
                        switch (node.GetInputTypeClass(i))
                        {
                            case DataClass.Value:
                                valueSize += (short)node.GetValueInputSize(i);
                                break;
                            case DataClass.Object:
                                objectCount += 1;
                                break;
                            default:
                                throw new NotImplementedException("Invalid data class type");
                        }
                        continue;
                    }
                    // The layout may be the node's shared default array, so it is copied before
                    // the first change.
                    if (!isLayoutCopied)
                    {
                        layout = layout!.ToArray();
                        isLayoutCopied = true;
                    }
                    DataClass type = node.GetInputTypeClass(i);
                    int size;
                    switch (type)
                    {
                        case DataClass.Value:
                            size = node.GetValueInputSize(i);
                            break;
                        case DataClass.Object:
                            size = 1;
                            break;
                        default:
                            throw new NotImplementedException("Invalid data class type");
                    }
                    // This input takes no stack space, so earlier stack-relative inputs of the
                    // same class sit closer to the top. Example: two value inputs of size 4 with
                    // layout [-8, -4], where input 1 is local, turn into [-4, mapping].
                    for (int j = i - 1; j >= 0; j--)
                    {
                        if (layout![j] < 0 && node.GetInputTypeClass(j) == type)
                        {
                            layout![j] += (short)size;
                        }
                    }
                    layout![i] = (short)Runtime.GetLocalValueMapping(source);
                    continue;
                }
                // An unconnected input gets a step that pushes its default value, built for the
                // input's own type through reflection.
                var externalType = node.GetInputType(i);
                Type action;
                switch (node.GetInputTypeClass(i))
                {
                    case DataClass.Value:
                        action = typeof(PushValue<,>).MakeGenericType(typeof(C), externalType);
                        valueSize += (short)node.GetValueInputSize(i);
                        break;
                    case DataClass.Object:
                        action = typeof(PushObject<,>).MakeGenericType(typeof(C), externalType);
                        objectCount += 1;
                        break;
                    default:
                        throw new NotImplementedException("Unsupported data class");
                }
                var impl = (IExecutionNode<C>)Activator.CreateInstance(action, node.GetInputDefaultValue(i))!;
                evaluationSequence.Add(new(impl, null, 0, 0));
            }
            
            
            // The node itself runs last, after every stack input has been pushed, with the stack
            // sizes it consumes.
            evaluationSequence.Add(new(node, layout, valueSize, objectCount));

            if (isLocal)
            {
                var mapping = Runtime.GetStaticNodeMapping(node);
                // PopToLocal is added only for implicit mappings, moving the node's stack result
                // into its local slot.
                if (mapping.isImplicit)
                    evaluationSequence.Add(new(new PopToLocal<C>(in mapping), null, 0, 0));
            }

            // True means the result stays on the stack for the caller; false means it is in local
            // storage.
            return !isLocal;
        }

        internal T EvaluateValue<T>(IOutput output, C context) where T : unmanaged
        {
            Evaluate(context);

            // A local per-node sequence leaves its results in local storage, so the value is read
            // from its mapping; otherwise it is popped from the stack.
            if (IsLocal && !isRoot)
                return context.Values.Read<T>(Runtime.GetLocalValueMapping(output));
            return context.Values.Pop<T>();
        }

        internal T EvaluateObject<T>(IOutput output, C context)
        {
            Evaluate(context);

            if (IsLocal && !isRoot)
                return context.Objects.Read<T>(Runtime.GetLocalValueMapping(output));
            return context.Objects.Pop<T>();
        }

        internal void EvaluateValueToStack<T>(IOutput output, C context) where T : unmanaged
        {
            Evaluate(context);

            // Only local results need copying onto the stack; in other cases Evaluate already left
            // them there.
            if (IsLocal && !isRoot)
                context.Values.Push(context.Values.Read<T>(Runtime.GetLocalValueMapping(output)));
        }

        internal void EvaluateObjectToStack<T>(IOutput output, C context)
        {
            Evaluate(context);

            if (IsLocal && !isRoot)
                context.Objects.Push(context.Objects.Read<T>(Runtime.GetLocalValueMapping(output)));
        }

        internal void Evaluate(C context)
        {
            // A local per-node sequence runs at most once until its first node's evaluated flag is
            // cleared, which lets several outputs of that node share one run.
            if (IsLocal && !isRoot)
            {
                if (Runtime.IsEvaluated(firstNode!, context))
                    return;
                Runtime.MarkEvaluated(firstNode!, context);
            }
            foreach (var action in evaluationSequence)
            {
                // Each step's layout is set on the context before the step runs, so the node reads
                // its inputs at the right offsets.
                context.stackLayout = action.stackLayout;
                action.node.Evaluate(context);
            }
        }

        public string ToDebugString(string prefix = "")
        {
            var sb = new StringBuilder();
            int i = 0;
            foreach (var e in evaluationSequence)
            {
                // Calls into other sequences are expanded inline, and their steps are indented
                // with an extra "---" prefix at each level.
                if (e.node is EvaluateSequence<C> ev)
                {
                    sb.AppendLine($"{prefix}[{i++}] - {ev.Sequence} (StackLayout: {e.stackLayout})");
                    sb.Append(ev.Sequence.ToDebugString(prefix + "---"));
                }
                else
                {
                    string text = e.node switch
                    {
                        PopToLocal<C> pl => $"PopToLocal ({pl.Mapping})",
                        LoadValueFromLocal<C> lv => $"LoadValueFromLocal (Offset: {lv.Offset}, Size: {lv.Size})",
                        LoadObjectFromLocal<C> lo => $"LoadObjectFromLocal (Offset: {lo.Offset}, Size: {lo.Size})",
                        EvaluateSequence<C> evSeq => evSeq.ToString(),
                        _ => e.node.ToString()
                    };
                    sb.AppendLine($"{prefix}[{i++}] - {text} (StackLayout: {e.stackLayout})");
                }
            }
            return sb.ToString();
        }

        public override string ToString()
        {
            return $"{ReflectionHelper.GetNiceTypeName(GetType(), "<", ">")} (Index: {Index}) - Steps: {evaluationSequence.Count}, IsLocal: {IsLocal}, IsRoot: {isRoot}";
        }
    }
}
