/*
 * Gives nodes one set of calls to read arguments, evaluate inputs, write outputs and run impulses
 * on an ExecutionContext. Arguments were already placed on the context's stacks: each argument
 * index is turned into a stack offset by the context's current stack layout, then read from the
 * value or object stack. Inputs instead ask the runtime that owns the connected output to evaluate
 * it at the time of the call. Outputs are written into the slot their owning runtime maps for
 * them, and impulses are handed to the runtime owning the connected operation.
 */
using System;
using System.Threading.Tasks;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution;

/// <summary>
/// How nodes read their inputs, write their outputs and run their impulses.
/// </summary>
/// <remarks>
/// Arguments were evaluated onto the stack before the node runs and are read through the stack
/// layout; inputs are evaluated on demand through the runtime of the node they are connected to.
/// </remarks>
public static class ExecutionContextExtensions
{
    // Arguments by index

    public static T ReadValue<T>(this int index, ExecutionContext context) where T : unmanaged =>
        context.Values.Read<T>(context.stackLayout![index]);

    /// <summary>
    /// Needs context.stackLayout to be set for the node being evaluated. For example, with layout
    /// offsets [-2, -1] and an object stack Top of 10, index 1 gives offset -1, which addresses
    /// slot 9.
    /// </summary>
    public static T ReadObject<T>(this int index, ExecutionContext context) =>
        context.Objects.Read<T>(context.stackLayout![index]);

    // Arguments

    public static T ReadValue<T>(this ValueArgument<T> argument, ExecutionContext context) where T : unmanaged =>
        argument.Index.ReadValue<T>(context);

    /// <summary>
    /// Read, Evaluate and EvaluateRaw here all read the same stack slot as ReadValue. The argument
    /// was evaluated before the node ran, so evaluating it here does no further work.
    /// </summary>
    public static T Read<T>(this ValueArgument<T> argument, ExecutionContext context) where T : unmanaged =>
        argument.Index.ReadValue<T>(context);

    public static T Evaluate<T>(this ValueArgument<T> argument, ExecutionContext context) where T : unmanaged =>
        argument.Index.ReadValue<T>(context);

    /// <summary>
    /// The argument's value, or <paramref name="defaultValue"/> when nothing is connected to it.
    /// </summary>
    public static T Evaluate<T>(this ValueArgument<T> argument, ExecutionContext context, T defaultValue) where T : unmanaged =>
        argument.Source == null ? defaultValue : argument.Index.ReadValue<T>(context);

    /// <summary>
    /// Gives the same result as Evaluate, because the value is already on the stack.
    /// </summary>
    public static T EvaluateRaw<T>(this ValueArgument<T> argument, ExecutionContext context) where T : unmanaged =>
        argument.Index.ReadValue<T>(context);

    /// <summary>
    /// The object-stack counterparts of the value-argument readers above.
    /// </summary>
    public static T ReadObject<T>(this ObjectArgument<T> argument, ExecutionContext context) =>
        argument.Index.ReadObject<T>(context);

    public static T Read<T>(this ObjectArgument<T> argument, ExecutionContext context) =>
        argument.Index.ReadObject<T>(context);

    public static T Evaluate<T>(this ObjectArgument<T> argument, ExecutionContext context) =>
        argument.Index.ReadObject<T>(context);

    /// <summary>
    /// The default is used only when nothing is connected. A connected argument whose value is null
    /// still returns null from the stack.
    /// </summary>
    public static T Evaluate<T>(this ObjectArgument<T> argument, ExecutionContext context, T defaultValue) =>
        argument.Source == null ? defaultValue : argument.Index.ReadObject<T>(context);

    public static T EvaluateRaw<T>(this ObjectArgument<T> argument, ExecutionContext context) =>
        argument.Index.ReadObject<T>(context);

    /// <summary>
    /// Context-first forms of the same reads, for call sites that start from the context.
    /// </summary>
    public static T ReadValue<T>(this ExecutionContext context, ValueArgument<T> argument) where T : unmanaged =>
        argument.Index.ReadValue<T>(context);

    public static T ReadObject<T>(this ExecutionContext context, ObjectArgument<T> argument) =>
        argument.Index.ReadObject<T>(context);

    // Argument lists

    public static T ReadValue<T>(this ValueArgumentList<T> list, int index, ExecutionContext context) where T : unmanaged =>
        list.GetLinearIndex(index).ReadValue<T>(context);

    /// <summary>
    /// Bounds and connection are checked before GetLinearIndex is called. For example, with Count
    /// 3, index 3 or -1 returns defaultValue instead of reading the stack.
    /// </summary>
    public static T ReadValue<T>(this ValueArgumentList<T> list, int index, ExecutionContext context, T defaultValue) where T : unmanaged =>
        index < 0 || index >= list.Count || list.GetInputSource(index) == null ? defaultValue : list.GetLinearIndex(index).ReadValue<T>(context);

    /// <summary>
    /// The overloads without a default do no bounds check: the index goes straight to
    /// GetLinearIndex.
    /// </summary>
    public static T Read<T>(this ValueArgumentList<T> list, int index, ExecutionContext context) where T : unmanaged =>
        list.GetLinearIndex(index).ReadValue<T>(context);

    public static T Evaluate<T>(this ValueArgumentList<T> list, int index, ExecutionContext context) where T : unmanaged =>
        list.GetLinearIndex(index).ReadValue<T>(context);

    /// <summary>
    /// Forwards to ReadValue, so it gets the same bounds and connection checks.
    /// </summary>
    public static T Evaluate<T>(this ValueArgumentList<T> list, int index, ExecutionContext context, T defaultValue) where T : unmanaged =>
        list.ReadValue(index, context, defaultValue);

    /// <summary>
    /// Same read as the overload above, with the context and index parameters swapped.
    /// </summary>
    public static T Evaluate<T>(this ValueArgumentList<T> list, ExecutionContext context, int index) where T : unmanaged =>
        list.GetLinearIndex(index).ReadValue<T>(context);

    public static T ReadObject<T>(this ObjectArgumentList<T> list, int index, ExecutionContext context) =>
        list.GetLinearIndex(index).ReadObject<T>(context);

    public static T Evaluate<T>(this ObjectArgumentList<T> list, int index, ExecutionContext context) =>
        list.GetLinearIndex(index).ReadObject<T>(context);

    /// <summary>
    /// Same checks as the value version: an out-of-range or unconnected element returns
    /// defaultValue.
    /// </summary>
    public static T Evaluate<T>(this ObjectArgumentList<T> list, int index, ExecutionContext context, T defaultValue) =>
        index < 0 || index >= list.Count || list.GetInputSource(index) == null ? defaultValue : list.GetLinearIndex(index).ReadObject<T>(context);

    public static T Evaluate<T>(this ObjectArgumentList<T> list, ExecutionContext context, int index) =>
        list.GetLinearIndex(index).ReadObject<T>(context);

    // Inputs

    private static T EvaluateSource<T>(IOutput source, ExecutionContext context) where T : unmanaged =>
        ((IExecutionRuntime)source.OwnerNode.Runtime).EvaluateValue<T>(source, context);

    /// <summary>
    /// The source's owning node must sit in a runtime that implements IExecutionRuntime; otherwise
    /// the cast throws.
    /// </summary>
    private static T EvaluateObjectSource<T>(IOutput source, ExecutionContext context) =>
        ((IExecutionRuntime)source.OwnerNode.Runtime).EvaluateObject<T>(source, context);

    /// <summary>
    /// Evaluates what the input is connected to; the input's default when nothing is.
    /// </summary>
    public static T Evaluate<T>(this ValueInput<T> input, ExecutionContext context) where T : unmanaged =>
        input.Source == null ? input.DefaultValue : EvaluateSource<T>(input.Source, context);

    /// <summary>
    /// A null context can only be used when the input is unconnected, since it is passed on to the
    /// source's runtime otherwise.
    /// </summary>
    public static T Evaluate<T>(this ValueInput<T> input, ExecutionContext? context, T defaultValue) where T : unmanaged =>
        input.Source == null ? defaultValue : EvaluateSource<T>(input.Source, context!);

    /// <summary>
    /// An unconnected object input returns its own DefaultValue without touching the context.
    /// </summary>
    public static T Evaluate<T>(this ObjectInput<T> input, ExecutionContext context) =>
        input.Source == null ? input.DefaultValue : EvaluateObjectSource<T>(input.Source, context);

    public static T Evaluate<T>(this ObjectInput<T> input, ExecutionContext context, T defaultValue) =>
        input.Source == null ? defaultValue : EvaluateObjectSource<T>(input.Source, context);

    // Input lists

    public static T Evaluate<T>(this ValueInputList<T> list, int index, ExecutionContext context) where T : unmanaged =>
        list.Evaluate(index, context, list.DefaultValue);

    /// <summary>
    /// Evaluates the element; <paramref name="defaultValue"/> when it is unconnected or past the
    /// list's ends.
    /// </summary>
    public static T Evaluate<T>(this ValueInputList<T> list, int index, ExecutionContext context, T defaultValue) where T : unmanaged =>
        index >= 0 && index < list.Count && list.GetInputSource(index) is IOutput source ? EvaluateSource<T>(source, context) : defaultValue;

    /// <summary>
    /// Context-first ordering; falls back to the list's DefaultValue through the bounds-checked
    /// overload.
    /// </summary>
    public static T Evaluate<T>(this ValueInputList<T> list, ExecutionContext context, int index) where T : unmanaged =>
        list.Evaluate(index, context, list.DefaultValue);

    public static T Evaluate<T>(this ObjectInputList<T> list, int index, ExecutionContext context) =>
        list.Evaluate(index, context, list.DefaultValue);

    /// <summary>
    /// An index outside 0..Count-1 or an unconnected element returns defaultValue, and no runtime
    /// is asked to evaluate anything.
    /// </summary>
    public static T Evaluate<T>(this ObjectInputList<T> list, int index, ExecutionContext context, T defaultValue) =>
        index >= 0 && index < list.Count && list.GetInputSource(index) is IOutput source ? EvaluateObjectSource<T>(source, context) : defaultValue;

    // Outputs

    /// <summary>
    /// Writes the output's local slot in the context's stack frame.
    /// </summary>
    public static void Write<T>(this ValueOutput<T> output, T value, ExecutionContext context) where T : unmanaged
    {
        // The mapping comes from the runtime that owns the output, not from the node that is
        // writing.
        var runtime = (IExecutionRuntime)output.OwnerNode.Runtime;
        // The offset goes through the stack's own addressing, so the value lands in the frame that
        // is current on the context.
        context.Values.Write(runtime.GetLocalValueMapping(output), value);
        // Set after the write so that results already evaluated in the current frame get
        // recomputed. With no current frame, this does nothing.
        context.MarkEvaluationDirty();
    }

    public static void Write<T>(this ObjectOutput<T> output, T value, ExecutionContext context)
    {
        // Object outputs use the same mapping lookup as values, but write into the object stack.
        var runtime = (IExecutionRuntime)output.OwnerNode.Runtime;
        context.Objects.Write(runtime.GetLocalValueMapping(output), value);
        context.MarkEvaluationDirty();
    }

    // Impulses

    /// <summary>
    /// Runs the call's target chain to its end; nothing when it is not connected.
    /// </summary>
    public static void Execute(this Call call, ExecutionContext context)
    {
        // Only synchronous operations run here. A null target, or one that is not an
        // ISyncOperation, does nothing.
        if (call.Target is ISyncOperation target)
            ((IExecutionRuntime)target.OwnerNode.Runtime).Execute(target, context);
    }

    /// <summary>
    /// Any connected IOperation is accepted. An unconnected call returns an already completed task,
    /// so callers can always await the result.
    /// </summary>
    public static Task ExecuteAsync(this AsyncCall call, ExecutionContext context) =>
        call.Target is IOperation target ? ((IExecutionRuntime)target.OwnerNode.Runtime).ExecuteAsync(target, context) : Task.CompletedTask;
}
