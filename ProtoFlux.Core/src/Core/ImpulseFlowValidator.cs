/*
 * Validates impulse (control-flow) links within a node runtime. ValidateTarget checks one link
 * alone: same runtime, no Call or SyncResumption into an async operation, and continuation exports
 * reached only from continuations. CanImpulse adds checks that need the graph: continuation loops,
 * async reachability against the ways the node itself can be invoked, and continuation exports
 * reached from calls. ValidateImpulseFlow walks recursively from an operation through the impulses
 * it may continue to, carrying async/continuation state and two visited sets in an
 * ImpulseFlowContext. ValidateImpulseConnections runs the per-link checks, walks from each impulse
 * import, and then walks from sources that no import reaches.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.CompilerServices;
using EnumsNET;

namespace ProtoFlux.Core;

/// <summary>
/// Walk state passed by value: the two flags are copied at each step, but both sets are references
/// shared with the caller, so each step has to remove what it added. allWalkedOperations holds the
/// operations on the current recursion path.
/// </summary>
public struct ImpulseFlowContext
{
	public bool isAsync;
	public bool isContinuation;

	//continuation loops
	public HashSet<IOperation> allWalkedOperations;
	/// <summary>
	/// Operations on the current unbroken chain of continuation impulses; adding one a second time
	/// signals a continuation loop.
	/// </summary>
	public HashSet<IOperation> continuationLoopOperations;

	public void ClearContinuation()
	{
		this.isContinuation = false;
		// A new set rather than Clear, so the caller's copy of the context keeps its own chain.
		this.continuationLoopOperations = new();
	}
}

public static class ImpulseValidator
{
	/// <summary>
	/// Returns null when the link is acceptable on its own, otherwise an error naming the node,
	/// impulse and target.
	/// </summary>
	public static InvalidImpulseTargetError? ValidateTarget(this INode node, int impulseIndex, IOperation target)
	{
		if (node.Runtime != target.OwnerNode.Runtime)
			return new(node, impulseIndex, target, "Runtime mismatch");

		var type = node.GetImpulseType(impulseIndex);
		if (target is IAsyncOperation && (type == ImpulseType.Call || type == ImpulseType.SyncResumption))
			return new(node, impulseIndex, target, "Cannot target async from sync impulse");

		if (target is ContinuationExport && type is not ImpulseType.Continuation)
			return new(node, impulseIndex, target, "Cannot target continuation export from a non-continuation");

		return null;
	}

	public static bool CanImpulse(this INode node, string impulseName, IOperation target)
	{
		var imp = node.Metadata.GetImpulseByName(impulseName);
		return node.CanImpulse(imp.Index, target);
	}
	public static bool CanImpulse(this INode node, int impulseIndex, IOperation target)
	{
		if (node.ValidateTarget(impulseIndex, target) != null)
			return false;

		if (node.WouldFormContinuationLoop(impulseIndex, target))
			return false;

		// A target whose flow reaches async work is refused if the node can be entered through any
		// ALL_Sync source.
		if (target.ReachesAsyncOperation() && node.ComputeOperationInvokeSourcesForImpulse(impulseIndex).HasAnyFlags(OperationInvokeSource.ALL_Sync))
			return false;

		if (target is ContinuationExport && node.ComputeOperationInvokeSourcesForImpulse(impulseIndex).HasAnyFlags(OperationInvokeSource.ALL_Calls))
			return false;

		return true;
	}

	/// <summary>
	/// Only continuation impulses can form such a loop; every other impulse type returns false at
	/// once.
	/// </summary>
	public static bool WouldFormContinuationLoop(this INode node, int impulseIndex, IOperation target)
	{
		if (node.GetImpulseType(impulseIndex) != ImpulseType.Continuation)
			return false;

		// The loop set starts with the operations of this node that continue through the impulse,
		// so a continuation chain from the target that leads back to one of them, or to the target
		// itself, is reported as the loop the new link would close.
		var impulseName = node.GetImpulseName(impulseIndex);
		var loopOperations = new HashSet<IOperation>();
		for (int i = 0; i < node.FixedOperationCount; i++)
			if (node.CanOperationContinueTo(i, impulseName))
				loopOperations.Add(node.GetOperation(i));
		for (int i = 0; i < node.DynamicOperationCount; i++)
		{
			var list = node.GetOperationList(i);
			if (node.CanOperationListContinueTo(i, impulseName))
				for (int j = 0; j < list.Count; j++)
					loopOperations.Add(list.GetOperation(j));
		}
		// Add fails when the target is one of this node's own operations that continue through
		// this impulse, which is a direct loop.
		if (!loopOperations.Add(target))
			return true;
		var context = new ImpulseFlowContext()
		{
			isAsync = true, //conservative estimate
			isContinuation = true,
			allWalkedOperations = new(),
			continuationLoopOperations = loopOperations
		};
		// Any error found by the walk counts as a loop here, not only an ImpulseLoopError.
		var result = target.ValidateImpulseFlow(context);
		return result is not null;
	}

	/// <summary>
	/// The node's own invocation sources combined with this impulse's type. Continuation falls to
	/// the default and adds NONE. Example: a node reached from a sync import, with an AsyncCall
	/// impulse, yields SyncCall | AsyncCall.
	/// </summary>
	public static OperationInvokeSource ComputeOperationInvokeSourcesForImpulse(this INode node, int impulseIndex)
	{
		var result = node.ComputeNodeOperationInvokeSources();

		result |= node.GetImpulseType(impulseIndex) switch
		{
			ImpulseType.Call => OperationInvokeSource.SyncCall,
			ImpulseType.AsyncCall => OperationInvokeSource.AsyncCall,
			ImpulseType.SyncResumption => OperationInvokeSource.SyncResumption,
			ImpulseType.AsyncResumption => OperationInvokeSource.AsyncResumption,
			_ => OperationInvokeSource.NONE
		};

		return result;
	}

	public static OperationInvokeSource ComputeNodeOperationInvokeSources(this INode node)
	{
		var runtime = node.Runtime;
		var result = OperationInvokeSource.NONE;
		for (int i = 0; i < runtime.ImpulseImportsCount; i++)
		{
			result |= ComputeOperationInvokeSourcesFromImpulseImport(runtime, i, node);
		}
		return result;
	}

	/// <summary>
	/// When the import's owner node differs from target, that node must reach target through
	/// impulses, or the import contributes NONE. The kinds found along the way are then combined
	/// with the import's own SyncCall or AsyncCall.
	/// </summary>
	public static OperationInvokeSource ComputeOperationInvokeSourcesFromImpulseImport(NodeRuntime runtime, int importIndex, INode target)
	{
		var import = runtime.GetImpulseImport(importIndex);
		if (import is null)
			return OperationInvokeSource.NONE;

		OperationInvokeSource importSources;
		if (import != target) // the target is directly referenced (no need to check its impulses)
		{
			importSources = import.OwnerNode.ComputeOperationInvokeSourcesFromSource(target);
			if (importSources == OperationInvokeSource.NONE)
				return OperationInvokeSource.NONE;
		}
		else
			importSources = OperationInvokeSource.NONE;

		importSources |= runtime.IsImpulseImportAsync(importIndex) ? OperationInvokeSource.AsyncCall : OperationInvokeSource.SyncCall;
		return importSources;
	}

	/// <summary>
	/// Depth-first over connected impulses. Only impulses that land directly on target add their
	/// type; intermediate impulses just lead the recursion on. Example: A --Call--&gt; B
	/// --Continuation--&gt; target gives Continuation.
	/// </summary>
	public static OperationInvokeSource ComputeOperationInvokeSourcesFromSource(this INode node, INode target)
	{
		var result = OperationInvokeSource.NONE;
		for (int i = 0; i < node.ImpulseCount; i++)
		{
			var impTarget = node.GetImpulseTarget(i);
			if (impTarget == null)
				continue;

			if (impTarget.OwnerNode == target)
			{
				result |= node.GetImpulseType(i) switch
				{
					ImpulseType.Continuation => OperationInvokeSource.Continuation,
					ImpulseType.Call => OperationInvokeSource.SyncCall,
					ImpulseType.AsyncCall => OperationInvokeSource.AsyncCall,
					ImpulseType.SyncResumption => OperationInvokeSource.SyncResumption,
					ImpulseType.AsyncResumption => OperationInvokeSource.AsyncResumption,
					_ => OperationInvokeSource.NONE
				};
				// Every flag is already set, so further impulses cannot change the result.
				if (result == OperationInvokeSource.ALL)
					return result;
			}
			else
				result |= impTarget.OwnerNode.ComputeOperationInvokeSourcesFromSource(target);
		}
		return result;
	}

	/// <summary>
	/// True when the operation is async or any non-call impulse of its owner node leads to one.
	/// This covers every impulse of the node, not only those the operation continues to.
	/// </summary>
	public static bool ReachesAsyncOperation(this IOperation operation)
	{
		if (operation is null)
			return false;

		if (operation is IAsyncOperation asyncOperation)
			return true;

		var node = operation.OwnerNode;
		for (int i = 0; i < node.ImpulseCount; i++)
		{
			if (node.GetImpulseType(i) == ImpulseType.Call || node.GetImpulseType(i) == ImpulseType.AsyncCall) //call exports are allowed to reach async operations
				continue;

			var target = node.GetImpulseTarget(i);
			if (target is null)
				continue;

			if (target.ReachesAsyncOperation())
				return true;
		}
		return false;
	}

	/// <summary>
	/// Returns the first error found, or null. Each export type ends the walk: call exports always
	/// pass, and the other two are checked against the context.
	/// </summary>
	public static ImpulseValidationError? ValidateImpulseFlow(this IOperation targettedOperation, ImpulseFlowContext context)
	{
		var node = targettedOperation.OwnerNode;
		if (targettedOperation is ContinuationExport continuationExport)
		{
			if (context.isContinuation)
				return null;

			return new ImpulseFlowError(node, -1, targettedOperation, context, $"Non-continuations cannot target continuation exports.");
		}

		if (targettedOperation is CallExport call)
		{
			return null;
		}

		if (targettedOperation is AsyncCallExport asyncCall)
		{
			if (context.isAsync)
				return null;
			return new ImpulseFlowError(node, -1, targettedOperation, context, "Non-async flow cannot target async call export");
		}

		// A negative list index means a fixed operation, which picks the overload used in the
		// continue-to check below.
		targettedOperation.FindOperationIndex(out var operationIndex, out var operationListIndex);
		for (int i = 0; i < node.ImpulseCount; i++)
		{
			var impulseName = node.GetImpulseName(i);
			var impulseTarget = targettedOperation.OwnerNode.GetImpulseTarget(i);

			ImpulseFlowError GenerateError(string reason)
				=> new(node, i, impulseTarget, context, reason);

			if(impulseTarget is not null && (operationListIndex < 0
				? node.CanOperationContinueTo(operationIndex, impulseName)
				: node.CanOperationListContinueTo(operationListIndex, impulseName)))
			{
				// If the target is already on the current path, the checks still run but recursion
				// stops, so cycles through non-continuation impulses end.
				var alreadyWalked = !context.allWalkedOperations.Add(impulseTarget);
				bool inContinuationLoop = true;
				try
				{
					//prevalidation
					var impulseType = node.GetImpulseType(i);

					if (impulseTarget is ContinuationExport && !context.isContinuation)
						return GenerateError("Non-continuations cannot target continuation exports.");

					// An AsyncResumption may reach async operations even from a sync context.
					if (impulseTarget is IAsyncOperation && !context.isAsync && impulseType is not ImpulseType.AsyncResumption)
						return GenerateError("Cannot target async operations from synchronous context");

					//prepare context for the next impulse
					var nextContext = context;
					if (impulseType is not ImpulseType.Continuation)
					{
						nextContext.ClearContinuation();
						inContinuationLoop = false;
					}

					//check for loops
					if (!nextContext.continuationLoopOperations.Add(impulseTarget))
						return new ImpulseLoopError(node, i, context.isAsync);

					// Call and SyncResumption make the rest of the flow sync, and AsyncResumption
					// makes it async. Example: from an async import, a Call leads into a sync
					// walk, where a continuation into an async operation is an error.
					if (nextContext.isAsync)
					{
						if (impulseType is ImpulseType.Call or ImpulseType.SyncResumption)
							nextContext.isAsync = false;
					}
					else
					{
						if (impulseType is ImpulseType.AsyncResumption)
							nextContext.isAsync = true;
					}

					if (!alreadyWalked)
					{
						//validate next
						var result = impulseTarget.ValidateImpulseFlow(nextContext);
						if (result is not null)
							return result;
					}
				}
				finally
				{
					// Removes the target from the walk set only when this step added it, and from
					// the caller's loop set only for continuation impulses.
					if (!alreadyWalked)
						context.allWalkedOperations.Remove(impulseTarget);
					if (inContinuationLoop)
						context.continuationLoopOperations.Remove(impulseTarget);
				}
			}
		}

		return null;
	}

	/// <summary>
	/// Fills the empty set with every connected impulse whose target is not an ImpulseExport. It
	/// then removes the sources reachable from the imports, and then those reachable from the
	/// targets of remaining non-continuation sources. What is left is reached from neither.
	/// </summary>
	public static void GetSourcesUnreachableFromImports(this NodeRuntime runtime, HashSet<ImpulseSource> sources)
	{
		// The caller's set must start empty, because what it holds on return is the result.
		if (sources.Count > 0)
			throw new ArgumentException("Hash set must be empty!");

		//gather sources
		for (int i = 0; i < runtime.NodeCount; i++)
		{
			var node = runtime.GetNodeGeneric(i);
			if (node.FixedImpulseCount == 0 && node.DynamicImpulseCount == 0)
				continue;

			for (int j = 0; j < node.ImpulseCount; j++)
			{
				var target = node.GetImpulseTarget(j);
				if (target == null)
					continue;

				if (target is ImpulseExport)
					continue;

				sources.Add(new(node, j));
			}
		}

		//walk destinations
		for (int i = 0; i < runtime.ImpulseImportsCount; i++)
		{
			var impulseImport = runtime.GetImpulseImport(i);
			if (impulseImport == null)
				continue;

			RemoveReachableSources(impulseImport, sources);
		}
		//walk from non-continuation sources
		if (sources.Count > 0)
		{
			// A snapshot is needed because sources shrinks during the walk; sources removed
			// earlier are skipped.
			var snapshot = sources.ToList();
			var walkedNodes = new HashSet<Node>();
			foreach (var source in snapshot)
			{
				if (!sources.Contains(source))
					continue; //already removed

				var impulseType = source.node.GetImpulseType(source.impulseIndex);
				if (impulseType is ImpulseType.Continuation)
					continue; //only walking non-continuations

				//walk the impulse target
				RemoveReachableSources(source.node.GetImpulseTarget(source.impulseIndex), sources, walkedNodes);
			}
		}
	}

	/// <summary>
	/// Removes each connected impulse of the owner node that the operation may continue to, then
	/// recurses into its target. Recursion follows only a successful removal, which stops revisits
	/// and ends cycles.
	/// </summary>
	private static void RemoveReachableSources(IOperation operation, HashSet<ImpulseSource> sources, HashSet<Node>? walkedNodes = null)
	{
		if (sources.Count == 0)
			return; //Shortcut

		var node = operation.OwnerNode;
		if (node.FixedImpulseCount == 0 && node.DynamicImpulseCount == 0)
			return; //no impulses to walk in this node

		var elementLinearIndex = operation.FindLinearOperationIndex();

		for (int i = 0; i < node.FixedImpulseCount; i++)
		{
			if (!operation.OwnerNode.CanOperationContinueTo(elementLinearIndex, node.GetImpulseName(i)))
				continue;

			var target = node.GetImpulseTarget(i);
			if (target is null)
				continue;

			var source = new ImpulseSource(node, i);
			if (!sources.Remove(source))
				continue;

			walkedNodes?.Add(target.OwnerNode);
			RemoveReachableSources(target, sources, walkedNodes);
		}

		// Impulse list items are numbered after the fixed impulses and all earlier lists. Example:
		// with 2 fixed impulses and a first list of 3, item 1 of the second list has index
		// 2+3+1=6.
		var listIndex = node.FixedImpulseCount;
		for (int i = 0; i < node.DynamicImpulseCount; i++)
		{
			var list = node.GetImpulseList(i);
			if (!operation.OwnerNode.CanOperationContinueTo(elementLinearIndex, node.GetImpulseListName(i)))
			{
				// Skipped lists must still advance the index, or later list items would get wrong
				// numbers.
				listIndex += list.Count;
				continue;
			}

			for (int j = 0; j < list.Count; j++)
			{
				var target = list.GetImpulseTarget(j);
				if (target is null)
					continue;

				var source = new ImpulseSource(node, listIndex + j);
				if (!sources.Remove(source))
					continue;

				walkedNodes?.Add(target.OwnerNode);
				RemoveReachableSources(target, sources, walkedNodes);
			}

			listIndex += list.Count;
		}
	}

	/// <summary>
	/// Stops at the first runtime that reports an error.
	/// </summary>
	public static ImpulseValidationError? ValidateImpulseConnections(this NodeGroup group)
	{
		foreach (var runtime in group.Runtimes)
		{
			var err = runtime.ValidateImpulseConnections();
			if (err != null)
				return err;
		}
		return null;
	}

	public static ImpulseValidationError? ValidateImpulseConnections(this NodeRuntime runtime)
	{
		//validate sources
		for (int i = 0; i < runtime.NodeCount; i++)
		{
			var node = runtime.GetNodeGeneric(i);
			for (int j = 0; j < node.ImpulseCount; j++)
			{
				var target = node.GetImpulseTarget(j);
				if (target is null)
					continue;
				var err = node.ValidateTarget(j, target);
				if (err is not null)
					return err;
			}
		}

		for (int i = 0; i < runtime.ImpulseImportsCount; i++)
		{
			var impulseImport = runtime.GetImpulseImport(i);
			if (impulseImport is null)
				continue;
			var importIsAsync = runtime.IsImpulseImportAsync(i);
			// Each import is walked as a continuation with its own sync/async kind. The import
			// itself is seeded in the loop set, so a chain that leads back to it is a loop.
			var flowContext = new ImpulseFlowContext()
			{
				isContinuation = true, //assume we start within a continuation
				isAsync = importIsAsync, //the impulse runtime node can be sync or async
				allWalkedOperations = new(),
				continuationLoopOperations = new() { impulseImport }
			};
			var err = impulseImport.ValidateImpulseFlow(flowContext);
			if (err is ImpulseFlowError flowError)
				flowError.SetOriginInfo(impulseImport, importIsAsync, isImport: true);
			if (err is not null)
				return err;
		}

		// Sources no import reaches are validated as roots of their own. Continuation state
		// follows the impulse type, and the walk is async for AsyncCall or AsyncResumption.
		var unreachableSources = new HashSet<ImpulseSource>();
		GetSourcesUnreachableFromImports(runtime, unreachableSources);
		foreach (var source in unreachableSources)
		{
			var impulseType = source.node.GetImpulseType(source.impulseIndex);
			var target = source.node.GetImpulseTarget(source.impulseIndex);
			var isAsync = impulseType is ImpulseType.AsyncCall or ImpulseType.AsyncResumption;
			var flowContext = new ImpulseFlowContext()
			{
				isContinuation = impulseType is ImpulseType.Continuation,
				isAsync = isAsync,
				allWalkedOperations = new(),
				continuationLoopOperations = new() { target }
			};
			var err = target.ValidateImpulseFlow(flowContext);
			if (err is ImpulseFlowError flowError)
				flowError.SetOriginInfo(target, isAsync, isImport: true);
			if (err is not null)
				return err;
		}
		return null;
	}
}
