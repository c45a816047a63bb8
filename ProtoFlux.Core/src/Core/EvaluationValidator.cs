/*
 * Checks evaluation links between an input and a source output. A source must match the input's
 * data class, and across runtimes the input's cross-runtime attribute must accept the source's
 * runtime. CanEvaluate also walks evaluation inputs from the source and rejects the link if that
 * walk reaches the consuming node. The runtime-wide check first re-validates every connected
 * input, then walks from each node and fails on returning to the start node or on any loop the
 * walker flags.
 */
using System.Runtime.CompilerServices;

namespace ProtoFlux.Core;

public static class EvaluationValidator
{
	public static bool IsSourceValid(this INode node, int inputIndex, IOutput source)
	{
		if (node.GetInputTypeClass(inputIndex) != source.OutputDataClass)
			return false;

		if (node.Runtime != source.OwnerNode.Runtime)
		{
			var attr = node.GetInputCrossRuntime(inputIndex);
			if (attr == null)
				return false;
			if (!attr.IsValidTargetRuntime(source.OwnerNode.Runtime))
				return false;
		}

		return true;
	}

	public static bool CanEvaluate(this INode node, int inputIndex, IOutput source)
	{
		if (!IsSourceValid(node, inputIndex, source))
			return false;

		var sourceOwner = source.OwnerNode;
		var walkingParms = new NodeQueryContext { WalkEvaluationInputs = true, OnlyRuntime = node.Runtime };
		var walker = NodeQueryHelper.EnumerateNodes(sourceOwner, walkingParms);
		foreach (var walkedNode in walker)
		{
			// Reaching the consuming node means the source already depends on it, so linking would
			// close a cycle.
			if (walkedNode == node)
				return false;
		}

		return true;
	}

	public static bool AreEvaluationConnectionsValid(this NodeGroup group)
	{
		foreach (var runtime in group.Runtimes)
		{
			if (!AreEvaluationConnectionsValid(runtime))
				return false;
		}

		return true;
	}

	public static bool AreEvaluationConnectionsValid(this NodeRuntime runtime)
	{
		for (var i = 0; i < runtime.NodeCount; i++)
		{
			INode node = runtime.GetNodeGeneric(i);
			for (int j = 0; j < node.InputCount; j++)
			{
				var input = node.GetInputSource(j);
				if (input == null)
					continue;

				if (!node.IsSourceValid(j, input))
					return false;
			}
		}

		var walkingParms = new NodeQueryContext { WalkEvaluationInputs = true, OnlyRuntime = runtime };
		for (var i = 0; i < runtime.NodeCount; i++)
		{
			INode startNode = runtime.GetNodeGeneric(i);
			var walker = NodeQueryHelper.EnumerateNodes(startNode, walkingParms);
			foreach (var node in walker)
			{
				// The walker reports loops through the query context it was given, so the flag is
				// read both during and after each walk.
				if (node == startNode || walkingParms.DetectedAnyLoops)
					return false;
			}
			if (walkingParms.DetectedAnyLoops)
				return false;
		}
		return true;
	}
}
