/*
 * Builds and caches, per node type, the reflection-derived execution layout of a node, and hands
 * out delegates bound to its handler methods. The ExecutionMetadata getter walks the node's
 * Metadata once per runtime type to compute input stack offsets, output sizes, handler MethodInfos
 * and local and store fields; the other members read that cached result by index. The operation
 * and global-ref members turn the cached MethodInfos into delegates on this instance, and the
 * local and store setters write runtime offsets back into the node's struct fields. Indices passed
 * to these members follow the order in which the metadata was built.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Reflection;
using System.Threading.Tasks;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution;

public abstract class ExecutionNode<C> : Node, IExecutionNode<C> where C : ExecutionContext
{
    /// <summary>
    /// All four binding masks are identical, covering instance members whether public or not, so
    /// protected or private Do, On…Changed and Run methods and offset fields are found.
    /// </summary>
    private const BindingFlags OPERATION_BIND_FLAGS = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
    private const BindingFlags LOCALS_BIND_FLAGS = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
    private const BindingFlags STORES_BIND_FLAGS = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
    private const BindingFlags GLOBAL_BIND_FLAGS = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

    /// <summary>
    /// This static field is shared by every instance of the closed generic type and keyed by
    /// runtime node type, so a layout is built once per type unless two threads race to build it.
    /// </summary>
    private static ConcurrentDictionary<Type, ExecutionNodeMetadata> _metadataCache = new();

    /// <summary>
    /// Gets the cached execution metadata for this node type.
    /// This will be generated if not already cached.
    /// </summary>
    public virtual ExecutionNodeMetadata ExecutionMetadata
    {
        // Looks up the cache first; on a miss it builds the whole layout from Metadata and stores
        // it, so later reads of any size or handler property cost a single dictionary lookup.
        get
        {
            Type type = GetType();
            if (_metadataCache.TryGetValue(type, out ExecutionNodeMetadata? cachedMetadata))
            {
                return cachedMetadata;
            }

            NodeMetadata metadata = Metadata;
            ExecutionNodeMetadata executionMetadata = new();

            // Fixed inputs
            foreach (InputMetadata input in metadata.FixedInputs)
            {
                // The first pass only totals stack space: conditional inputs take no slot, value
                // inputs add their SizeOf, and object inputs add one.
                if (!input.IsConditional)
                {
                    switch (input.DataClass)
                    {
                        case DataClass.Value:
                            int size = ExecutionHelper.SizeOf(input.InputType);
                            executionMetadata.FixedValueStackSize += size;
                            break;
                        case DataClass.Object:
                            executionMetadata.FixedObjectStackSize++;
                            break;
                        default:
                            // A data class other than Value or Object aborts generation for the
                            // whole type; because nothing is cached before the throw, the next
                            // access rebuilds and throws again.
                            throw new NotImplementedException("Unsupported data class");
                    }
                }
            }
            // The second pass assigns offsets that start at the negated totals and climb toward
            // zero. Example: inputs A (value, size 4), B (object) and C (value, size 8) give
            // totals 12 and 1; A gets offset -12, B gets object offset -1, C gets -8, and the
            // running value offset ends at 0.
            int valueInputStackOffset = -executionMetadata.FixedValueStackSize;
            int objectInputStackOffset = -executionMetadata.FixedObjectStackSize;
            foreach (InputMetadata input in metadata.FixedInputs)
            {
                switch (input.DataClass)
                {
                    case DataClass.Value:
                        int size = ExecutionHelper.SizeOf(input.InputType);
                        if (input.IsConditional)
                        {
                            // A conditional value input keeps its size but gets offset -1 and does
                            // not advance the running offset.
                            executionMetadata.FixedInputs.Add(new(
                                (short)size,
                                -1
                            ));
                        }
                        else
                        {
                            executionMetadata.FixedInputs.Add(new(
                                (short)size,
                                (short)valueInputStackOffset
                            ));
                            valueInputStackOffset += size;
                        }
                        break;
                    case DataClass.Object:
                        if (input.IsConditional)
                        {
                            // Object inputs record size -1; a conditional object input gets -1 for
                            // both fields.
                            executionMetadata.FixedInputs.Add(new(
                                -1,
                                -1
                            ));
                        }
                        else
                        {
                            executionMetadata.FixedInputs.Add(new(
                                -1,
                                (short)objectInputStackOffset
                            ));
                            objectInputStackOffset++;
                        }
                        break;
                    default:
                        throw new NotImplementedException("Unsupported data class");
                }
            }

            // Fixed outputs
            foreach (OutputMetadata output in metadata.FixedOutputs)
            {
                // Output sizes mirror the inputs: value outputs store their SizeOf and object
                // outputs store -1, which GetValueOutputSize rejects.
                switch (output.DataClass)
                {
                    case DataClass.Value:
                        executionMetadata.FixedOutputs.Add(new(
                            (short)ExecutionHelper.SizeOf(output.OutputType)
                        ));
                        break;
                    case DataClass.Object:
                        executionMetadata.FixedOutputs.Add(new(
                            -1
                        ));
                        break;
                    default:
                        throw new NotImplementedException("Unsupported data class");
                }
            }

            // Fixed operations
            // Default (self) operation has no used metadata for efficiency
            foreach (OperationMetadata operation in metadata.FixedOperations)
            {
                // The self operation stores a default entry with a null Method; GetHandlerMethod
                // later maps that null to the type's own Run or RunAsync.
                if (operation.IsSelf)
                {
                    executionMetadata.FixedOperations.Add(default);
                }
                else
                {
                    // Every other operation needs a method named Do plus the operation name
                    // somewhere in the type hierarchy, or generation throws.
                    MethodInfo? method = ReflectionHelper.FindMethodInHierarchy(type,
                        "Do" + operation.Name,
                        OPERATION_BIND_FLAGS);
                    if (method == null)
                    {
                        throw new Exception("Matching method not found for operation " + operation.Name);
                    }
                    executionMetadata.FixedOperations.Add(new(method));
                }
            }

            // Dynamic operations
            foreach (OperationListMetadata operationList in metadata.DynamicOperations)
            {
                // An operation list resolves a sync method Do+Name and an async method
                // Do+Name+Async, each only when that mode is supported; the unsupported one stays
                // null and its handler getter throws InvalidOperationException.
                MethodInfo? syncMethod = null;
                MethodInfo? asyncMethod = null;

                if (operationList.SupportsSync)
                {
                    syncMethod = ReflectionHelper.FindMethodInHierarchy(type,
                        "Do" + operationList.Name,
                        OPERATION_BIND_FLAGS);
                    if (syncMethod == null)
                    {
                        throw new Exception("Matching sync method not found for operation list " + operationList.Name);
                    }
                }

                if (operationList.SupportsAsync)
                {
                    asyncMethod = ReflectionHelper.FindMethodInHierarchy(type,
                        "Do" + operationList.Name + "Async",
                        OPERATION_BIND_FLAGS);
                    if (asyncMethod == null)
                    {
                        throw new Exception("Matching async method not found for operation list " + operationList.Name);
                    }
                }

                executionMetadata.DynamicOperations.Add(new(syncMethod, asyncMethod));
            }

            // Global refs
            foreach (GlobalRefMetadata globalRef in metadata.FixedGlobalRefs)
            {
                // Global ref change handlers must follow the pattern On+Name+Changed; a missing
                // one throws.
                MethodInfo? method = ReflectionHelper.FindMethodInHierarchy(type,
                    "On" + globalRef.Name + "Changed",
                    GLOBAL_BIND_FLAGS);
                if (method == null)
                {
                    throw new Exception("Matching GlobalRef change not found for " + globalRef.Name);
                }
                executionMetadata.FixedGlobalRefs.Add(new(method));
            }

            // Dynamic global ref lists
            foreach (GlobalRefListMetadata globalRefList in metadata.DynamicGlobalRefs)
            {
                // Global ref lists use the same On+Name+Changed naming and the same requirement.
                MethodInfo? method = ReflectionHelper.FindMethodInHierarchy(type,
                    "On" + globalRefList.Name + "Changed",
                    GLOBAL_BIND_FLAGS);
                if (method == null)
                {
                    throw new Exception("Matching GlobalRefList change not found for " + globalRefList.Name);
                }
                executionMetadata.DynamicGlobalRefs.Add(new(method));
            }

            // Locals and stores
            foreach (FieldInfo? @field in ReflectionHelper.EnumerateAllInstanceFields(type, t => !t.IsGenericType || t.GetGenericTypeDefinition() != typeof(ExecutionNode<>)))
            {
                // Fields are enumerated with a filter that rejects ExecutionNode<> types, then
                // classified by generic type definition. Only ValueLocal, ObjectLocal, ValueStore
                // and ObjectStore fields are kept, in enumeration order, and that order defines
                // the local and store indices used by the getters and offset setters below.
                if (@field.FieldType.IsGenericType)
                {
                    Type genericType = @field.FieldType.GetGenericTypeDefinition();
                    
                    if (genericType == typeof(ValueLocal<>))
                    {
                        executionMetadata.FixedLocals.Add(new(@field, DataClass.Value));
                        continue;
                    }

                    if (genericType == typeof(ObjectLocal<>))
                    {
                        executionMetadata.FixedLocals.Add(new(@field, DataClass.Object));
                        continue;
                    }
                    
                    if (genericType == typeof(ValueStore<>))
                    {
                        executionMetadata.FixedStores.Add(new(@field, DataClass.Value));
                        continue;
                    }
                    
                    if (genericType == typeof(ObjectStore<>))
                    {
                        executionMetadata.FixedStores.Add(new(@field, DataClass.Object));
                        continue;
                    }
                }
            }

            // The totals mirror the inputs: value locals add their valueSize, and object locals,
            // whose valueSize is -1, add one each.
            foreach (LocalExecutionMetadata local in executionMetadata.FixedLocals)
            {
                if (local.valueSize > 0)
                {
                    executionMetadata.FixedValueLocalsSize += local.valueSize;
                }
                else
                {
                    executionMetadata.FixedObjectLocalsSize++;
                }
            }
            
            foreach (StoreExecutionMetadata store in executionMetadata.FixedStores)
            {
                if (store.valueSize > 0)
                {
                    executionMetadata.FixedValueStoresSize += store.valueSize;
                }
                else
                {
                    executionMetadata.FixedObjectStoresSize++;
                }
            }

            // Copies each fixed input's stack offset into DefaultFixedStackLayout; with no fixed
            // inputs the array stays null.
            executionMetadata.GenerateDefaultStackLayout();
            
            // If another thread cached this type first, TryAdd leaves that entry in place and this
            // call still returns its own freshly built instance.
            _ = _metadataCache.TryAdd(type, executionMetadata);
            return executionMetadata;
        }
    }

    /// <summary>
    /// Gets the runtime-computed start offset for value stores
    /// </summary>
    public int ValueStoreStartOffset { get; set; } = int.MinValue >> 1;

    /// <summary>
    /// Gets the runtime-computed start offset for object stores
    /// </summary>
    public int ObjectStoreStartOffset { get; set; } = int.MinValue >> 1;

    /// <summary>
    /// These size and count properties are virtual pass-throughs to the cached metadata, so a
    /// subclass can report a layout other than the reflected one.
    /// </summary>
    public virtual int FixedValueStackSize => ExecutionMetadata.FixedValueStackSize;

    public virtual int FixedObjectStackSize => ExecutionMetadata.FixedObjectStackSize;
    
    public virtual int FixedLocalsCount => ExecutionMetadata.FixedLocalsCount;
    
    public virtual int FixedValueLocalsSize => ExecutionMetadata.FixedValueLocalsSize;
    
    public virtual int FixedObjectLocalsSize => ExecutionMetadata.FixedObjectLocalsSize;
    
    public virtual int FixedStoresCount => ExecutionMetadata.FixedStoresCount;
    
    public virtual int FixedValueStoresSize => ExecutionMetadata.FixedValueStoresSize;
    
    public virtual int FixedObjectStoresSize => ExecutionMetadata.FixedObjectStoresSize;

    /// <summary>
    /// Fixed indices read the cached size, which is -1 for object inputs rather than an error.
    /// Higher indices go to GetDynamicInputList, which receives index by ref; the value it leaves
    /// there is then used to read the dynamic input type.
    /// </summary>
    public virtual int GetValueInputSize(int index)
    {
        ExecutionNodeMetadata metadata = ExecutionMetadata;
        if (index < metadata.FixedInputCount)
        {
            return metadata.FixedInputs[index].size;
        }

        return ExecutionHelper.SizeOf(GetDynamicInputList(ref index, out _).GetInputType(index));
    }

    /// <summary>
    /// Only fixed inputs have offsets, so an index past them throws ArgumentOutOfRangeException
    /// from the list; conditional inputs return -1.
    /// </summary>
    public virtual int GetInputStackOffset(int index)
    {
        ExecutionNodeMetadata metadata = ExecutionMetadata;
        return metadata.FixedInputs[index].stackOffset;
    }

    /// <summary>
    /// Returns the shared cached array, which is null when the type has no fixed inputs; writing to
    /// it alters the default layout for every node of this type.
    /// </summary>
    public virtual short[] GetDefaultStackLayout() => ExecutionMetadata.DefaultFixedStackLayout;

    /// <summary>
    /// Fixed outputs with a non-positive size are object outputs and throw; higher indices are
    /// resolved through the dynamic output list, as in GetValueInputSize.
    /// </summary>
    public virtual int GetValueOutputSize(int index)
    {
        ExecutionNodeMetadata metadata = ExecutionMetadata;
        if (index < metadata.FixedOutputCount)
        {
            OutputExecutionMetadata fixedMetadata = metadata.FixedOutputs[index];
            if (fixedMetadata.size <= 0)
                throw new InvalidOperationException($"Output with index {index} is not of value type");
            return fixedMetadata.size;
        }

        return ExecutionHelper.SizeOf(GetDynamicOutputList(ref index, out _).GetOutputType(index));
    }

    public virtual bool IsOperationPassthrough(int index) => false;

    /// <summary>
    /// Builds a new delegate bound to this instance on every call. Void handlers are wrapped so the
    /// caller still receives an ExecutionOperationHandler; other methods are bound directly, and
    /// CreateDelegate throws if the method's signature does not fit the delegate.
    /// </summary>
    public virtual ExecutionOperationHandler<T> GetOperationHandler<T>(int index) where T : ExecutionContext
    {
        MethodInfo method = GetHandlerMethod(index, false);
        if (method.ReturnType == typeof(void))
        {
            VoidExecutionOperationWrapper<T> wrapper = new((VoidExecutionOperationHandler<T>)Delegate.CreateDelegate(typeof(VoidExecutionOperationHandler<T>), this, method));
            return wrapper.Run;
        }
        else
        {
            return (ExecutionOperationHandler<T>)Delegate.CreateDelegate(typeof(ExecutionOperationHandler<T>), this, method);
        }
    }

    /// <summary>
    /// The async path uses the same scheme: a method returning plain Task is wrapped into a handler
    /// that yields an IOperation, and other methods must fit AsyncExecutionOperationHandler.
    /// </summary>
    public virtual AsyncExecutionOperationHandler<T> GetAsyncOperationHandler<T>(int index) where T : ExecutionContext
    {
        MethodInfo method = GetHandlerMethod(index, true);
        if (method.ReturnType == typeof(Task))
        {
            AsyncVoidExecutionOperationWrapper<T> wrapper = new((AsyncVoidExecutionOperationHandler<T>)Delegate.CreateDelegate(typeof(AsyncVoidExecutionOperationHandler<T>), this, method));
            return wrapper.RunAsync;
        }
        else
        {
            return (AsyncExecutionOperationHandler<T>)Delegate.CreateDelegate(typeof(AsyncExecutionOperationHandler<T>), this, method);
        }
    }

    /// <summary>
    /// Resolves the change handler for the fixed global ref at index, closes it over T when it is a
    /// generic method definition, and invokes it with the new value; the delegate is rebuilt by
    /// reflection on every change.
    /// </summary>
    public virtual void GlobalChanged<T>(int index, T value, C context)
    {
        MethodInfo method = ExecutionMetadata.FixedGlobalRefs[index].Method;
        if (method.IsGenericMethodDefinition)
        {
            method = method.MakeGenericMethod(typeof(T));
        }
        ExecutionGlobalRefHandler<C, T> handler = (ExecutionGlobalRefHandler<C, T>)method.CreateDelegate(typeof(ExecutionGlobalRefHandler<C, T>), this);
        handler(value, context);
    }

    /// <summary>
    /// Works like GlobalChanged for a global ref list: listIndex picks the handler, and index is
    /// passed through to it as its first argument.
    /// </summary>
    public virtual void ListGlobalChanged<T>(int listIndex, int index, T value, C context)
    {
        MethodInfo method = ExecutionMetadata.DynamicGlobalRefs[listIndex].Method;
        if (method.IsGenericMethodDefinition)
        {
            method = method.MakeGenericMethod(typeof(T));
        }
        Type type = typeof(ExecutionGlobalRefListHandler<,>).MakeGenericType(typeof(C), typeof(T));
        ExecutionGlobalRefListHandler<C, T> handler = (ExecutionGlobalRefListHandler<C, T>)method.CreateDelegate(type, this);
        handler(index, value, context);
    }

    /// <summary>
    /// Returns the MethodInfo behind a fixed operation; the async flag only matters for the self
    /// operation, choosing RunAsync over Run, since named operations have a single cached method.
    /// </summary>
    private MethodInfo GetHandlerMethod(int index, bool async)
    {
        OperationExecutionMetadata metadata = ExecutionMetadata.FixedOperations[index];
        MethodInfo method;
        if (metadata.Method == null)
        {
            // Self operation resolves to the protected Run or RunAsync on the concrete type.
            method = GetType().GetMethod(async ? "RunAsync" : "Run", OPERATION_BIND_FLAGS)!;
        }
        else
        {
            method = metadata.Method;
        }
        return method;
    }

    /// <summary>
    /// Binds the list's sync method to this instance and captures index in a wrapper, so all
    /// elements of the list share one method and differ only by the index passed to it.
    /// </summary>
    public virtual ExecutionOperationHandler<T> GetDynamicOperationHandler<T>(int listIndex, int index) where T : ExecutionContext
    {
        OperationListExecutionMetadata metadata = ExecutionMetadata.DynamicOperations[listIndex];
        if (metadata.SyncMethod == null)
        {
            throw new InvalidOperationException("Operation list doesn't support sync operations");
        }

        ExecutionListOperationWrapper<T> wrapper = new((ExecutionListOperationHandler<T>) Delegate.CreateDelegate(
            typeof(ExecutionListOperationHandler<T>), this, metadata.SyncMethod), index);
        return wrapper.Execute;
    }

    /// <summary>
    /// Throws when the list was declared without async support, because its AsyncMethod stayed
    /// null.
    /// </summary>
    public virtual AsyncExecutionOperationHandler<T> GetDynamicAsyncOperationHandler<T>(int listIndex, int index) where T : ExecutionContext
    {
        OperationListExecutionMetadata metadata = ExecutionMetadata.DynamicOperations[listIndex];
        if (metadata.AsyncMethod == null)
        {
            throw new InvalidOperationException("Operation list doesn't support async operations");
        }

        AsyncExecutionListOperationWrapper<T> wrapper = new((AsyncExecutionListOperationHandler<T>) Delegate.CreateDelegate(
            typeof(AsyncExecutionListOperationHandler<T>), this, metadata.AsyncMethod), index);
        return wrapper.ExecuteAsync;
    }

    public virtual DataClass GetLocalDataClass(int index)
    {
        return ExecutionMetadata.FixedLocals[index].dataClass;
    }

    public virtual Type GetLocalType(int index)
    {
        return ExecutionMetadata.FixedLocals[index].type;
    }

    /// <summary>
    /// Returns -1 for object locals, not a slot count.
    /// </summary>
    public virtual int GetValueLocalSize(int index)
    {
        return ExecutionMetadata.FixedLocals[index].valueSize;
    }

    /// <summary>
    /// Local fields are structs, so GetValue returns a boxed copy: the offset is written into that
    /// box and the box is then written back to the field. Skipping the final SetValue would leave
    /// the node's field unchanged.
    /// </summary>
    public virtual void SetLocalOffset(int index, int offset)
    {
        FieldInfo field = ExecutionMetadata.FixedLocals[index].field;
        FieldInfo offsetField = field.FieldType.GetField("offset", LOCALS_BIND_FLAGS)!;

        object localStruct = field.GetValue(this)!;
        offsetField.SetValue(localStruct, offset);
        field.SetValue(this, localStruct);        
    }
    
    public virtual DataClass GetStoreDataClass(int index)
    {
        return ExecutionMetadata.FixedStores[index].dataClass;
    }

    public virtual Type GetStoreType(int index)
    {
        return ExecutionMetadata.FixedStores[index].type;
    }

    public virtual int GetValueStoreSize(int index)
    {
        return ExecutionMetadata.FixedStores[index].valueSize;
    }

    /// <summary>
    /// Uses the same box, set and write-back sequence as SetLocalOffset, applied to the store
    /// struct field.
    /// </summary>
    public virtual void SetStoreOffset(int index, int offset)
    {
        FieldInfo field = ExecutionMetadata.FixedStores[index].field;
        FieldInfo offsetField = field.FieldType.GetField("offset", STORES_BIND_FLAGS)!;

        object localStruct = field.GetValue(this)!;
        offsetField.SetValue(localStruct, offset);
        field.SetValue(this, localStruct);        
    }

    /// <summary>
    /// Reads the argument with this index; lets nodes call it by its plain name.
    /// </summary>
    protected static T ReadValue<T>(int index, ExecutionContext context) where T : unmanaged => index.ReadValue<T>(context);

    /// <summary>
    /// Writes an output; lets nodes call it by its plain name.
    /// </summary>
    protected static void Write<T>(ValueOutput<T> output, T value, ExecutionContext context) where T : unmanaged => output.Write(value, context);

    /// <summary>
    /// Subclasses supply these: the action bases in this namespace report false and throw, while
    /// the function and void bases report true.
    /// </summary>
    public abstract void Evaluate(C context);
    public abstract bool CanBeEvaluated { get; }
}
