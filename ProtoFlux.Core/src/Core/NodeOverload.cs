using System.Reflection;
using System.Runtime.CompilerServices;

namespace ProtoFlux.Core;

/// <summary>
/// Snapshot of the types and runtimes currently feeding a node, keyed by input, input list or
/// reference name, used to rank candidate overloads.
/// </summary>
public class NodeConnections
{
	public Dictionary<string,InputType> fixedInputs = new Dictionary<string, InputType>();
	/// <summary>
	/// Each list mirrors the list input's slots by index; a slot with a default InputType (null
	/// type) means nothing is connected there and ranking skips it.
	/// </summary>
	public Dictionary<string,List<InputType>> listInputs = new Dictionary<string, List<InputType>>();
	// external references are always not-null
	public Dictionary<string,InputType> fixedReferences = new Dictionary<string, InputType>();

	/// <summary>
	/// Routes dynamic list elements to the list entry at the element's index, fixed inputs to the
	/// fixed entry.
	/// </summary>
	public bool SetInput(ElementRef input, string name, Type type, NodeRuntime runtime)
	{
		if (input.IsDynamic)
			return SetListInput(name, input.index, type, runtime);
		else
			return SetInput(name, type, runtime);
	}

	/// <summary>
	/// Returns true only when the stored type or runtime actually changed, so callers can tell
	/// whether re-ranking is worth doing.
	/// </summary>
	public bool SetInput(string name, Type type, NodeRuntime runtime)
	{
		if (fixedInputs.TryGetValue(name, out var prev) && prev.type == type && prev.runtime == runtime)
			return false;
		fixedInputs[name] = new InputType(type, runtime);
		return true;
	}

	public bool SetReference(string name, Type type, NodeRuntime runtime)
	{
		if (fixedReferences.TryGetValue(name, out var prev) && prev.type == type && prev.runtime == runtime)
			return false;
		fixedReferences[name] = new InputType(type, runtime);
		return true;
	}

	/// <summary>
	/// A negative index appends. Gaps up to the index are padded with default entries so positions
	/// keep matching the node's list slots.
	/// </summary>
	public bool SetListInput(string name, int index, Type type, NodeRuntime runtime)
	{
		if (!listInputs.TryGetValue(name, out var list))
		{
			list = new List<InputType>();
			listInputs.Add(name, list);
		}

		if (index < 0)
			index = list.Count;

		while (list.Count <= index)
			list.Add(default);

		if (list[index].type == type && list[index].runtime == runtime)
			return false;

		list[index] = new InputType(type, runtime);
		return true;
	}

	/// <summary>
	/// Records what is really connected: passthrough nodes are looked through, and unconnected
	/// fixed inputs and null references are left out of the dictionaries.
	/// </summary>
	public static NodeConnections GetFromNode(INode node)
	{
		var result = new NodeConnections();

		for (int i = 0; i < node.FixedInputCount; ++i)
		{
			var source = node.GetInputSource(i);
			var type = NodeOverloadHelper.GetActualConnectedType(source);

			if (type != null)
				result.fixedInputs.Add(node.GetInputName(i), new InputType(type, source.OwnerNode.Runtime));
		}

		for (int i = 0; i < node.DynamicInputCount; ++i)
		{
			// Lists without a type constraint are not recorded at all, so ranking never checks
			// them.
			var type = node.GetInputListTypeConstraint(i);
			if (type == null)
				continue;

			var list = node.GetInputList(i);

			var nodeList = new List<InputType>();

			for (int j = 0; j < list.Count; ++j)
			{
				var source = list.GetInputSource(j);
				var sourceType = NodeOverloadHelper.GetActualConnectedType(source);
				if (sourceType == null)
					nodeList.Add(default);
				else
					nodeList.Add(new InputType(sourceType, source.OwnerNode.Runtime));
			}

			result.listInputs.Add(node.GetInputListName(i), nodeList);
		}

		for (int i = 0; i < node.FixedReferenceCount; ++i)
		{
			var target = node.GetReferenceTarget(i);
			if (target == null)
				continue;

			result.fixedReferences.Add(node.GetReferenceName(i), new InputType(target.GetType(), target.Runtime));
		}

		return result;
	}
}

/// <summary>
/// Indicates that this node should be overloaded in the certain cases.
/// Criteria is based off inputs and their matching type using <see cref="OverloadSearchContext.CanAccomodate"/>.
/// </summary>
[AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
public class NodeOverloadAttribute : Attribute
{
	public string OverloadName { get; private set; }

	public NodeOverloadAttribute(string overloadName)
	{
		OverloadName = overloadName;
	}
}

public class NodeOverloadCollection
{
	public int Count => _overloads.Count;
	public IEnumerable<Type> Overloads => _overloads;

	private List<Type> _overloads = new List<Type>();

	internal void Add(Type type) => _overloads.Add(type);

	public override string ToString()
	{
		if (Count == 0)
			return "No overloads";

		return $"{Count} overloads: {string.Join(", ", _overloads)}";
	}
}

/// <summary>
/// A null failReason means success; any non-null reason, even an empty string, counts as failure.
/// </summary>
public readonly struct OverloadResult
{
	public readonly string failReason;

	public bool IsSuccess => failReason == null;

	private OverloadResult(string errorReason)
	{
		failReason = errorReason;
	}

	public static OverloadResult Success => new OverloadResult(null);
	public static OverloadResult Fail(string reason)
	{
		return new OverloadResult(reason);
	}
}

/// <summary>
/// Performs a circular BFS over referencing and referenced nodes until no further changes are required.
/// </summary>
public class NodeOverloadContext
{
	public NodeGroup Group { get; private set; }
	public NodeRuntime Runtime { get; private set; }
	NodeQueryAcceleration query;
	/// <summary>
	/// Maps each node to the concrete type it must become; filled during TryOverload and consumed
	/// by SwapNodes.
	/// </summary>
	Dictionary<INode, Type> overloads = new Dictionary<INode, Type>();
	/// <summary>
	/// Old node to its replacement, filled only by SwapNodes.
	/// </summary>
	Dictionary<INode, INode> swappedNodes = new Dictionary<INode, INode>();
	HashSet<INode> affectedEvaluatingNodes = new HashSet<INode>();
	HashSet<INode> affectedImpulsingNodes = new HashSet<INode>();
	List<InsertedConversion> insertedCasts = new List<InsertedConversion>();

	public bool OverloadedAnyNodes => overloads.Count > 0;
	public IEnumerable<KeyValuePair<INode, Type>> Overloads => overloads;
	public IEnumerable<KeyValuePair<INode, INode>> SwappedNodes => swappedNodes;
	public IEnumerable<INode> AffectedEvaluatingNodes => affectedEvaluatingNodes;
	public IEnumerable<INode> AffectedImpulsingNodes => affectedImpulsingNodes;
	public List<InsertedConversion> InsertedCasts => insertedCasts;

	public INode GetSwappedNode(INode sourceNode) => swappedNodes[sourceNode];

	public NodeOverloadContext(NodeGroup group, NodeRuntime runtime)
	{
		Group = group;
		Runtime = runtime;
	}

	/// <summary>
	/// Picks an overload for the node and then re-resolves every node that evaluates its outputs,
	/// because their input types may change with it. Recursion stops when a node keeps its type or
	/// its downstream inputs see no change.
	/// </summary>
	public OverloadResult TryOverload(INode node, NodeConnections connections, bool allowMergingGroups = false)
	{
		var context = new OverloadSearchContext(connections, Runtime, allowMergingGroups);
		Type type = NodeOverloadHelper.FindOverload(node.Overload, node.GetType(), context);

		if (type == null)
			return OverloadResult.Fail("No overload found");

		// no change needed
		if (type == node.GetType())
			return OverloadResult.Success;

		overloads[node] = type;


		// Built lazily, only once a change is actually needed; SwapNodes relies on it being set,
		// so call SwapNodes only after at least one overload was recorded.
		if (query == null)
			query = new NodeQueryAcceleration(Group);

		// we need to recursively update all the referencing nodes as well
		foreach (var referencingNode in query.GetEvaluatingNodes(node))
		{
			affectedEvaluatingNodes.Add(referencingNode);
			var modified = GetModifiedConnections(referencingNode);
			if (modified == null)
			{
				// we have nothing to do
				continue;
			}

			// Only the first failure is reported; overloads already recorded for other nodes stay
			// in the dictionary.
			var result = TryOverload(referencingNode, modified);
			if (!result.IsSuccess)
				return OverloadResult.Fail($"Failed to overload referencing node: {referencingNode}. Inner reason: " + result.failReason);
		}

		return OverloadResult.Success;
	}
	/// <summary>
	/// All replacement nodes are created before any wiring is translated, so connections between
	/// two swapped nodes can resolve to the new instances.
	/// </summary>
	public void SwapNodes()
	{
		foreach (var kv in Overloads)
		{
			var newNode = Runtime.AddNode(kv.Value);
			swappedNodes.Add(kv.Key, newNode);

			newNode.CopyDynamicOutputLayout(kv.Key);
			newNode.CopyDynamicOperationLayout(kv.Key);
		}

		foreach (var kv in swappedNodes)
		{
			Runtime.TranslateInputs(kv.Value, kv.Key, swappedNodes, insertedCasts);
			Runtime.TranslateImpulses(kv.Value, kv.Key, swappedNodes);
			Runtime.TranslateReferences(kv.Value, kv.Key, swappedNodes);

			foreach (var impulsingNode in query.GetImpulsingNodes(kv.Key))
			{
				// Nodes being swapped already get their impulses through TranslateImpulses; only
				// outside nodes need remapping.
				if (!swappedNodes.ContainsKey(impulsingNode))
					affectedImpulsingNodes.Add(impulsingNode);
			}
		}

		// Swapped nodes are rebuilt by translation; rebinding their old instances would be wasted
		// work on nodes about to be removed.
		affectedEvaluatingNodes.RemoveWhere(n => swappedNodes.ContainsKey(n));

		// rebind all affected referencing nodes
		foreach (var node in affectedEvaluatingNodes)
		{
			for (int i = 0; i < node.InputCount; ++i)
			{
				var source = node.GetInputSource(i);
				var mappedSource = NodeHelper.RemapOutput(source, swappedNodes);
				if (mappedSource != source)
					node.SetInputSource(i, mappedSource);
			}
		}

		foreach (var node in affectedImpulsingNodes)
		{
			for (int i = 0; i < node.ImpulseCount; ++i)
			{
				var target = node.GetImpulseTarget(i);
				if (target == null)
					continue;

				var mappedTarget = NodeHelper.RemapTarget(target, swappedNodes);
				if (mappedTarget != target)
					node.SetImpulseTarget(i, mappedTarget);
			}
		}

		Runtime.RemapImportsAndExports(swappedNodes);

		// Removal comes last, after every reference to the old nodes has been remapped.
		Runtime.RemoveNodes(n => swappedNodes.ContainsKey(n));
	}
	/// <summary>
	/// Returns null when no input of the node comes from an overloaded node with a changed output
	/// type, which tells TryOverload to leave the node as it is.
	/// </summary>
	NodeConnections GetModifiedConnections(INode node)
	{
		var connections = NodeConnections.GetFromNode(node);

		bool anyUpdates = false;

		for (int i = 0; i < node.FixedInputCount; ++i)
		{
			var source = node.GetInputSource(i);
			// Import node outputs cannot be rebound, so their types are kept as they are.
			if (source == null || source.OwnerNode is DataImportNode)
				continue;

			var overladedType = GetOverloadedType(source);
			if (overladedType == null)
				continue;

			if (connections.SetInput(node.GetInputName(i), overladedType, source.OwnerNode.Runtime))
				anyUpdates = true;
		}

		for (int i = 0; i < node.DynamicInputCount; ++i)
		{
			var list = node.GetInputList(i);
			for (int j = 0; j < list.Count; ++j)
			{
				var source = list.GetInputSource(j);
				if (source == null || source.OwnerNode is DataImportNode)
					continue;

				var overladedType = GetOverloadedType(source);
				if (overladedType == null)
					continue;

				if (connections.SetListInput(node.GetInputListName(i), j, overladedType, source.OwnerNode.Runtime))
					anyUpdates = true;
			}
		}

		if (!anyUpdates)
			return null;

		return connections;
	}
	public Type GetOverloadedType(INode node)
	{
		if (overloads.TryGetValue(node, out var overload))
			return overload;

		return null;
	}
	/// <summary>
	/// Reads the output type from the replacement type's metadata, at the same fixed or dynamic
	/// output position the source had on the old node.
	/// </summary>
	Type GetOverloadedType(IOutput source)
	{
		if (overloads.TryGetValue(source.OwnerNode, out var replacementNode))
		{
			// find output and process it
			var metadata = NodeMetadataHelper.GetMetadata(replacementNode);

			NodeHelper.FindOutputIndex(source, out var fixedIndex, out var listIndex);

			if (listIndex < 0)
				return metadata.FixedOutputs[fixedIndex].OutputType;
			else
				return metadata.DynamicOutputs[listIndex].TypeConstraint;
		}

		return null;
	}
}

public static class NodeOverloadHelper
{
	static Dictionary<string, NodeOverloadCollection> overloads;
	static CancellationTokenSource generationCancellation;
	static object generationLock = new object();
	/// <summary>
	/// Any newly loaded assembly may carry more overloads, so the cached table is dropped on each
	/// load.
	/// </summary>
	static NodeOverloadHelper()
	{
		AppDomain.CurrentDomain.AssemblyLoad += CurrentDomain_AssemblyLoad;
	}

	public static NodeOverloadCollection GetOverloads(string name)
	{
		// Copied into a local because the assembly-load handler may null the field at any time.
		var overloads = NodeOverloadHelper.overloads;
		if (overloads == null)
		{
			// we need to wait for the search to finish
			lock (generationLock)
			{
				overloads = SearchOverloads();
			}
		}

		if (overloads.TryGetValue(name, out var ret))
			return ret;

		return null;
	}

	/// <summary>
	/// Scans every loaded assembly for NodeOverloadAttribute and groups the types by overload name.
	/// A load during the scan cancels it and the scan restarts.
	/// </summary>
	public static Dictionary<string, NodeOverloadCollection> SearchOverloads()
	{
		if (overloads != null)
			return overloads;

		var newOverloads = new Dictionary<string, NodeOverloadCollection>();

		// start a new search and cancel any existing search
		generationCancellation?.Cancel();

		generationCancellation = new CancellationTokenSource();
		var cancel = generationCancellation.Token;

		foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
		{
			// a bit of an optimization
			if (assembly.FullName.StartsWith("System."))
				continue;

			if (cancel.IsCancellationRequested)
				break;

			try
			{
				foreach (var type in assembly.GetTypes())
				{
					if (cancel.IsCancellationRequested)
						break;

					// these are meant to be instanced
					if (type.IsAbstract || type.IsValueType)
						continue;

					foreach (var attr in type.GetCustomAttributes<NodeOverloadAttribute>())
					{
						if (!newOverloads.TryGetValue(attr.OverloadName, out var collection))
						{
							collection = new NodeOverloadCollection();
							newOverloads.Add(attr.OverloadName, collection);
						}

						collection.Add(type);
					}
				}
			}
			catch (ReflectionTypeLoadException)
			{
				// the DLL didn't load, not our problem
			}
		}

		// if we have been cancelled, run a new search and return a result
		// this may loop for a while if we rapidly reload stuff
		if (cancel.IsCancellationRequested)
			return SearchOverloads();

		// write back our search result
		overloads = newOverloads;
		return newOverloads;
	}

	private static void CurrentDomain_AssemblyLoad(object sender, AssemblyLoadEventArgs args)
	{
		// start a new search and cancel any existing search
		generationCancellation?.Cancel();
		overloads = null;
	}

	/// <summary>
	/// Returns the lowest-ranked compatible overload after generic instantiation, or null. On equal
	/// ranks the first one enumerated wins.
	/// </summary>
	public static Type FindOverload(string name, Type currentType, OverloadSearchContext context)
	{
		if (string.IsNullOrEmpty(name))
			return null;

		var overloads = GetOverloads(name);
		if (overloads == null)
			return null;

		Type bestNode = null;
		int bestRank = int.MaxValue;

		foreach (var overload in overloads.Overloads)
		{
			// resolve the runtime side of the overload
			var compatibleOverload = context.GetCompatibleNodeType(overload);
			if (compatibleOverload == null)
				continue;

			var rank = RankOverload(compatibleOverload, context);
			if (!rank.HasValue || rank >= bestRank)
				continue;

			var instantiated = context.InstanceType(compatibleOverload, currentType);
			if (instantiated == null)
				continue;

			bestNode = instantiated;
			bestRank = rank.Value;
		}

		return bestNode;
	}

	/// <summary>
	/// Null means the overload cannot take the connections; otherwise lower is better. Missing
	/// inputs or lists reject the overload, while missing references are ignored. Generic bindings
	/// build up in the context across every connection of one overload.
	/// </summary>
	public static int? RankOverload(Type overload, OverloadSearchContext context)
	{
		var overloadMetadata = NodeMetadataHelper.GetMetadata(overload);
		// Clears generic bindings left by the previous candidate so they don't leak into this one.
		context.BeginNewOverload();

		int totalRank = 0;
		// figure out this instance of the node can accomodate the required inputs and references
		foreach (var kv in context.Connections.fixedInputs)
		{
			var inputMeta = overloadMetadata.GetInputByName(kv.Key);
			if (inputMeta == null)
				return null;

			if (!context.CanAccomodate(inputMeta.InputType, kv.Value.type))
				return null;

			if (!context.CanTargetRuntime(inputMeta, kv.Value.runtime))
				return null;

			totalRank += TypeHelper.RankType(inputMeta.InputType);
		}

		foreach (var kv in context.Connections.listInputs)
		{
			var listInput = overloadMetadata.GetInputListByName(kv.Key);
			if (listInput == null)
				return null;

			if (listInput.TypeConstraint == null)
				continue;

			// target all the types now
			foreach (var kvt in kv.Value)
			{
				if (kvt.type == null)
					continue;

				if (!context.CanAccomodate(listInput.TypeConstraint, kvt.type))
					return null;

				if (!context.CanTargetRuntime(listInput, kvt.runtime))
					return null;

				if (listInput.TypeConstraint.IsGenericParameter)
				{
					if (!context.UpdateGenericParameter(listInput.TypeConstraint, kvt.type))
						return null;
				}
			}

			// Added once per list, not once per element.
			totalRank += TypeHelper.RankType(listInput.TypeConstraint);
		}

		foreach (var kv in context.Connections.fixedReferences)
		{
			var refMeta = overloadMetadata.GetReferenceByName(kv.Key);
			if (refMeta == null)
				continue;

			if (!context.CanAccomodate(refMeta.ReferenceType, kv.Value.type))
				return null;

			totalRank += TypeHelper.RankType(refMeta.ReferenceType);
		}

		return totalRank;
	}

	/// <summary>
	/// Walks back through implicit casts with a connected first input; stops at an import node, a
	/// non-cast, an explicit cast, or an unconnected cast.
	/// </summary>
	public static IOutput SkipImplicitCasts(this IOutput source)
	{
		while(true)
		{
			if (source == null)
				return null;

			// we can't skip the source owner if it's an import node, since we can't rebind the import node
			if (source.OwnerNode is DataImportNode)
				return source;

			// only implicit converions can be discarded without changing the type
			if (!(source.OwnerNode is ICast cast && cast.IsImplicit))
				return source;

			var sourceSource = source.OwnerNode.GetInputSource(0);
			if (sourceSource == null)
				return source;

			source = sourceSource;
		}
	}

	public static IOutput GetActualConnectedSource(this IOutput source)
	{
		while (true)
		{
			if (source == null)
				return null;

			// if this is our import node, we can't go any further outside
			if (source.OwnerNode is DataImportNode)
				return source;

			// only passthorugh nodes are ignored
			if (!source.OwnerNode.IsPassthrough)
				return source;

			// A passthrough node is assumed to forward its first input.
			source = source.OwnerNode.GetInputSource(0);
		}
	}
	public static Type GetActualConnectedType(this IOutput source)
	{
		return source.GetActualConnectedSource()?.OutputType;
	}
}

public class OverloadSearchContext
{
	public NodeConnections Connections { get; private set; }
	public NodeRuntime Runtime { get; private set; }
	public bool AllowMergingGroups { get; private set; }

	static Type[] emptyTypes = new Type[0];

	public OverloadSearchContext(NodeConnections connections, NodeRuntime runtime, bool allowMergingGroups)
	{
		Connections = connections;
		Runtime = runtime;
		AllowMergingGroups = allowMergingGroups;
	}

	public Type GetCompatibleNodeType(Type type)
	{
		return Runtime.GetCompatibleNodeType(type);
	}

	public void BeginNewOverload()
	{
		genericParameters?.Clear();
	}

	public bool CanTargetRuntime(InputMetadataBase input, NodeRuntime targetRuntime)
	{
		// try the input and the target exactly
		if (NodeRuntime.CanTargetRuntime(Runtime, input.CrossRuntime, targetRuntime))
			return true;

		// if we allow migration between groups, try running in a different "social group" for that runtime
		if(AllowMergingGroups && NodeRuntime.AreSameRuntimeTypes(Runtime, targetRuntime))
			return true;

		return false;
	}

	Type FindBaseGenericType(Type target, Type baseType)
	{
		if (target == null || target == typeof(object))
			return null;

		if (target.IsGenericType && target.GetGenericTypeDefinition() == baseType)
			return target;

		return FindBaseGenericType(target.BaseType, baseType);
	}

	/// <summary>
	/// Generic constraints are unified through the implementing interface or the generic base
	/// class, which may bind parameters; plain constraints need only assignability.
	/// </summary>
	bool SatisfiesConstraint(Type constraint, Type target)
	{
		// only try to unify when we have a generic type with unassigned parameters
		if (constraint.ContainsGenericParameters)
		{
			var genericConstraint = constraint.GetGenericTypeDefinition();

			if(genericConstraint.IsInterface)
			{
				Type targetInterface;

				if (target.IsInterface && target.IsGenericType && target.GetGenericTypeDefinition() == genericConstraint)
					targetInterface = target;
				else
					targetInterface = target.GetInterfaces().Where(i => i.IsGenericType && i.GetGenericTypeDefinition() == genericConstraint).FirstOrDefault();

				// doesn't derive from this interface
				if (targetInterface == null)
					return false;

				// the type doesn't unify, we're done
				if (!TryMatchGenericArguments(constraint, targetInterface))
					return false;
			}
			else
			{
				var assignedType = FindBaseGenericType(target, genericConstraint);
				// derived from another generic, but not this one
				if (assignedType == null)
					return false;

				// the type doesn't unify, we're done
				if (!TryMatchGenericArguments(constraint, assignedType))
					return false;
			}
		}
		else
		{
			if (!constraint.IsAssignableFrom(target))
				return false;
		}

		return true;
	}

	/// <summary>
	/// Checks whether a slot of type source can take a value of type target. Generic parameters
	/// check their constraints and are bound in genericParameters as a side effect. Primitives pass
	/// only if the source ranks strictly higher, so primitive source equal to target passes only
	/// through the exact match.
	/// </summary>
	public bool CanAccomodate(Type source, Type target)
	{
		// exact match
		if (source == target)
			return true;

		if (source.IsGenericParameter)
		{
			var attributes = source.GenericParameterAttributes;

			if (attributes.HasFlag(GenericParameterAttributes.DefaultConstructorConstraint))
			{
				// ensure the type can be instantiated
				if (!(target.IsValueType || target.GetConstructor(emptyTypes) != null))
					return false;
			}

			if (attributes.HasFlag(GenericParameterAttributes.ReferenceTypeConstraint))
			{
				// ensure the type is a reference type
				if (target.IsValueType)
					return false;
			}

			if (attributes.HasFlag(GenericParameterAttributes.NotNullableValueTypeConstraint))
			{
				// ensure the type is a value type
				if (!target.IsValueType)
					return false;
			}

			if (source.GetCustomAttribute<IsUnmanagedAttribute>() != null)
			{
				// ensure the type is a value type and it's unmanaged
				if (!ReflectionHelper.IsUnmanaged(target))
					return false;
			}

			foreach (var constraint in source.GetGenericParameterConstraints())
			{
				if (!SatisfiesConstraint(constraint, target))
					return false;
			}

			// Binding a parameter may widen or merge an earlier binding; a conflict rejects the
			// match.
			if (!UpdateGenericParameter(source, target))
				return false;

			return true;
		}

		if (source.ContainsGenericParameters)
		{
			// match generic types
			if (source.IsInterface)
			{
				var genericInterface = source.GetGenericTypeDefinition();

				// is it the interface directly
				if (target.IsInterface && target.IsGenericType && target.GetGenericTypeDefinition() == genericInterface)
					return TryMatchGenericArguments(source, target);

				// try to find the interface in our targets
				foreach (var targetInterface in target.GetInterfaces())
				{
					if (!targetInterface.IsGenericType)
						continue;

					if (targetInterface.GetGenericTypeDefinition() != genericInterface)
						continue;

					return TryMatchGenericArguments(source, targetInterface);
				}
			}
			// can't really do anything for structs here
			else if (source.IsClass)
			{
				var genericBase = source.GetGenericTypeDefinition();

				// Climbs the base classes until the matching generic definition is found.
				while (!(target.IsGenericType && target.GetGenericTypeDefinition() == genericBase))
				{
					// walked the whole tree, unable to find any
					if (target.BaseType == null)
						return false;

					target = target.BaseType;
				}

				return TryMatchGenericArguments(source, target);
			}
		}

		var sourcePrimitive = source.ClassifyPrimitive();
		var targetPrimitive = target.ClassifyPrimitive();
		if (sourcePrimitive != PrimitiveClass.Never)
		{
			if (!sourcePrimitive.CanAccomodate(targetPrimitive))
				return false;

			// return whether this primitive has a higher "precedence in math" than the target type
			var sourcePrimitiveRank = source.GetPrimitiveRanking();
			var targetPrimitiveRank = target.GetPrimitiveRanking();
			return sourcePrimitiveRank > targetPrimitiveRank;
		}

		return false;
	}
	/// <summary>
	/// Assumes both types have the same number of generic arguments in the same order, which holds
	/// when they share a generic definition.
	/// </summary>
	bool TryMatchGenericArguments(Type source, Type target)
	{
		var sourceArgs = source.GetGenericArguments();
		var targetArgs = target.GetGenericArguments();

		for (int i = 0; i < sourceArgs.Length; ++i)
		{
			var sourceArg = sourceArgs[i];
			var targetArg = targetArgs[i];

			if (sourceArg == targetArg)
				continue;

			// we may be able to unify further, but we aren't doing a strict match
			if (!CanAccomodate(sourceArg, targetArg))
				return false;
		}

		return true;
	}

	Dictionary<Type,Type> genericParameters;
	/// <summary>
	/// Tries to unify two types and update the current state of the context
	/// </summary>
	/// <returns>False if the type no longer can be instanced</returns>
	public bool UpdateGenericParameter(Type generic, Type newType)
	{
		genericParameters ??= new Dictionary<Type, Type>();

		if (genericParameters.TryGetValue(generic, out var prevType))
		{
			// modify the type accordingly
			if (prevType != newType && !CanAccomodate(prevType, newType))
			{
				// we can update target the other way, do it
				if (CanAccomodate(newType, prevType))
				{
					genericParameters[generic] = newType;
				}
				// is there a common class we can use for both?
				else if (TypeHelper.CombineTypes(newType, prevType) is Type combinedType)
				{
					genericParameters[generic] = combinedType;
				}
				// otherwise this is a conflict
				else
				{
					genericParameters = null;
					return false;
				}
			}
		}
		else
		{
			genericParameters.Add(generic, newType);
		}

		return true;
	}

	/// <summary>
	/// Builds the concrete generic type from the gathered bindings. Returns null if any generic
	/// parameter is unbound or the type's static IsValidGenericType is false. With no bindings the
	/// type is returned unchanged.
	/// </summary>
	public Type InstanceType(Type type, Type currentType)
	{
		if (genericParameters == null || genericParameters.Count == 0)
			return type;

		var bestArgs = type.GetGenericArguments();

		var genericArgs = new Type[bestArgs.Length];
		var currentArgs = default(Type[]);

		// if we are already this specific type, we will prefer parameters from currentType
		// this will keep fine structure on interfaces, like imutable vectors
		if (currentType.IsGenericType)
		{
			currentArgs = currentType.GetGenericArguments();
			// arg length doesn't match, ignore the current arguments
			if (currentArgs.Length != bestArgs.Length)
				currentArgs = null;
		}

		for (int i = 0; i < bestArgs.Length; ++i)
		{
			// we don't actually have overload on this type
			if (!bestArgs[i].IsGenericParameter)
			{
				genericArgs[i] = bestArgs[i];
				continue;
			}

			if (genericParameters.TryGetValue(bestArgs[i], out var genericArg))
			{
				if (currentArgs != null)
				{
					var currentArg = currentArgs[i];

					// if the best type is the same interface as the current arg and desires to keep the same interface, retain that
					if (currentArg.IsInterface && currentArg.GetCustomAttribute<PreserveInterfaceOnOverloadAttribute>() is not null)
					{
						// Interfaces are matched by Name only, so an interface with the same name
						// from another namespace or arity would also be picked.
						foreach (var genericInterface in genericArg.GetInterfaces())
						{
							if( genericInterface.Name == currentArg.Name)
							{
								genericArg = genericInterface;
								break;
							}
						}
					}
				}

				genericArgs[i] = genericArg;
			}
			else
			{
				// failed to make the type concretized
				genericArgs = null;
				break;
			}
		}

		if (genericArgs == null)
			return null;

		if (!type.IsGenericTypeDefinition)
			type = type.GetGenericTypeDefinition();

		var instanced = type.MakeGenericType(genericArgs);

		// FlattenHierarchy lets a public static IsValidGenericType declared on a base class count
		// as well.
		var runtimeCheck = instanced.GetProperty("IsValidGenericType", BindingFlags.Static | BindingFlags.Public | BindingFlags.FlattenHierarchy);
		if (runtimeCheck != null && runtimeCheck.GetValue(null) is bool v && !v)
			return null;

		return instanced;
	}
}
