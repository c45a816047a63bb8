using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace ProtoFlux.Core;

public static class NodeHelper
{
	public static int FindLinearOutputIndex(this IOutput output)
	{
		output.FindOutputIndex(out var index, out var listIndex);
		// Fixed outputs keep their index as the linear index.
		if (listIndex < 0)
			return index;

		// Dynamic outputs are counted after the fixed ones: with 3 fixed and lists of 2 and 4,
		// item 1 of list 2 gives 3 + 2 + 4 + 1 = 10.
		index += output.OwnerNode.FixedOutputCount;
		for (int i = 0; i < listIndex; i++)
			index += output.OwnerNode.GetOutputList(i).Count;

		return index;
	}

	public static void FindOutputIndex(this IOutput output, out int index, out int listIndex)
	{
		var node = output.OwnerNode;
		for (int i = 0; i < node.FixedOutputCount; i++)
		{
			if (node.GetOutput(i) == output)
			{
				index = i;
				listIndex = -1;
				return;
			}
		}

		// Outputs that are not fixed are cast to list outputs; a value of another type throws
		// here.
		var listOutput = (IListOutput)output;
		for (int i = 0; i < node.DynamicOutputCount; i++)
		{
			if (node.GetOutputList(i) == listOutput.List)
			{
				index = listOutput.Index;
				listIndex = i;
				return;
			}
		}

		// Reached when the output's list does not belong to its owner node.
		throw new NotImplementedException("Unsuported output type: " + output);
	}

	public static void FindOperationIndex(this IOperation operation, out int index, out int listIndex)
	{
		var node = operation.OwnerNode;
		for (int i = 0; i < node.FixedOperationCount; i++)
		{
			if (node.GetOperation(i) == operation)
			{
				index = i;
				listIndex = -1;
				return;
			}
		}

		// Operations that are not fixed are cast to list operations; a value of another type
		// throws here.
		var listOperation = (IListOperation)operation;
		for (int i = 0; i < node.DynamicOperationCount; i++)
		{
			if (node.GetOperationList(i) == listOperation.List)
			{
				index = listOperation.Index;
				listIndex = i;
				return;
			}
		}

		throw new NotImplementedException("Unsupported action type: " + operation);
	}
	public static int FindLinearOperationIndex(this IOperation operation)
	{
		operation.FindOperationIndex(out var index, out var listIndex);
		if (listIndex < 0)
			return index;

		// Linear index adds the fixed operations and the sizes of all earlier operation lists to the
		// item index.
		index += operation.OwnerNode.FixedOperationCount;
		for (int i = 0; i < listIndex; i++)
			index += operation.OwnerNode.GetOperationList(i).Count;

		return index;
	}


	/// <summary>
	/// Remaps the node of an output through a dictionary, returning the corresponding output on the mapped node.
	/// </summary>
	/// <param name="output">The output whose owner node should be remapped.</param>
	/// <param name="remappedNodes">
	/// An optional map from original nodes to remapped nodes.
	/// If the output's owner node is found as a key, the output is resolved on the corresponding value node.
	/// </param>
	/// <returns>The output on the remapped node. If no remapping occurs, returns the original output.</returns>
	public static IOutput? RemapOutput(this IOutput? output, Dictionary<INode, INode>? remappedNodes = null)
	{
		if (output is null)
			return null;
		if (remappedNodes is not null && output.OwnerNode is not null && remappedNodes.TryGetValue(output.OwnerNode, out var targetNode))
		{
			output.FindOutputIndex(out var index, out var listIndex);
			var targetMetadata = targetNode.Metadata;
			var sourceMetadata = output.OwnerNode.Metadata;
			if (listIndex < 0)
			{
				// Matching goes by output name, so the mapped node must have an output with the
				// same name.
				var targetOutput = targetMetadata.GetOutputByName(sourceMetadata.FixedOutputs[index].Name);
				if (targetOutput is null) //should never happen
					return null;

				return targetNode.GetOutput(targetOutput.Index);
			}
			else
			{
				var targetList = targetMetadata.GetOutputListByName(sourceMetadata.DynamicOutputs[listIndex].Name);
				if (targetList is null) //should never happen
					return null;

				var list = targetNode.GetOutputList(targetList.Index);
				// Lists can have a different size on the mapped node; items past its end have no
				// counterpart.
				if (index >= list.Count) //should happen, if the list's size differs
					return null;

				return list.GetOutput(index);
			}
		}
		return output;
	}

	/// <summary>
	/// Remaps the node of an operation through a dictionary, returning the corresponding operation on the mapped node.
	/// </summary>
	/// <param name="target">The operation whose owner node should be remapped.</param>
	/// <param name="remappedNodes">
	/// An optional map from original nodes to remapped nodes.
	/// If the operation's owner node is found as a key, the operation is resolved on the corresponding value node.
	/// </param>
	/// <returns>The operation on the remapped node. If no remapping occurs, returns the original operation.</returns>
	public static IOperation? RemapTarget(this IOperation target, Dictionary<INode, INode>? remappedNodes = null)
	{
		if (remappedNodes is not null && target.OwnerNode is not null && remappedNodes.TryGetValue(target.OwnerNode, out var targetNode))
		{
			target.FindOperationIndex(out var index, out var listIndex);
			var targetMetadata = targetNode.Metadata;
			var sourceMetadata = target.OwnerNode.Metadata;
			if (listIndex < 0)
			{
				var targetImpulse = targetMetadata.GetOperationByName(sourceMetadata.FixedOperations[index].Name);
				if (targetImpulse is null) //should never happen
					return null;

				return targetNode.GetOperation(targetImpulse.Index);
			}
			else
			{
				var targetList = targetMetadata.GetOperationListByName(sourceMetadata.DynamicOperations[listIndex].Name);
				if (targetList is null) //should never happen
					return null;

				var list = targetNode.GetOperationList(targetList.Index);
				if (index >= list.Count)
					return null;  //should happen, if the list's size differs

				return list.GetOperation(index);
			}
		}
		return target;
	}
}
