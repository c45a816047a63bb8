using System;
using System.Linq;

namespace ProtoFlux.Core;

/// <summary>
/// A path of nested nodes with their node group, that identifies a (potentially nested) node uniquely.
/// An empty path refers to the root group.
/// Equality depends on the identities of all the nodes in the path.
/// </summary>
public readonly struct NodeContextPath: IEquatable<NodeContextPath>, IComparable<NodeContextPath>
{
    /// <summary>
    /// An empty path is always stored as null, so an empty array and a null path behave the same
    /// for equality and hashing.
    /// </summary>
    private readonly INode[]? path;

    public int PathLength => path?.Length ?? 0;

    public INode this[int index] => GetNode(index);

    public INode GetNode(int index)
    {
        if (path == null || index < 0 || index >= path.Length)
            throw new ArgumentOutOfRangeException(nameof(index));
        return path[index];
    }

    public NodeContextPath(INode[]? path)
    {
        if (path != null && path.Length == 0)
        {
            this.path = null;
            return;
        }
        this.path = path;
    }

    /// <summary>
    /// Nests the path deeper in another node group.
    /// </summary>
    /// <param name="node">The node that is being nested into. Make sure to supply the right flavor of node,
    /// depending on the group for which the path is intended.</param>
    public NodeContextPath Nest(INode node)
    {
        INode[] newPath = new INode[PathLength + 1];
        if (PathLength > 0)
        {
            // The existing path is shifted right by one slot. The new node becomes the outermost
            // entry at index 0, for example [B, C] nested in A gives [A, B, C].
            Array.Copy(path!, 0, newPath, 1, PathLength);
        }
        newPath[0] = node;
        return new NodeContextPath(newPath);
    }

    /// <inheritdoc />
    public bool Equals(NodeContextPath other)
    {
        if (other.path == null)
            return path == null;
        // Reference-equal arrays match right away. A null path here with a non-null other path
        // never matches.
        if (path == other.path)
            return true;
        if (path == null || path.Length != other.path.Length)
            return false;
        for (int i = 0; i < path.Length; i++)
        {
            if (!path[i].Equals(other.path[i]))
                return false;
        }

        return true;
    }

    /// <inheritdoc />
    public override int GetHashCode()
    {
        if (path == null)
            return 0;
        HashCode code = new HashCode();
        foreach (INode node in path)
            code.Add(node);
        return code.ToHashCode();
    }

    /// <inheritdoc />
    public override string ToString()
    {
        if (path == null)
            return "(Root)";
        return "(Root) -> " + string.Join(" -> ", path.Select(n => (n is INestedNode nested) ? nested.TargetGroup.Name : n.ToString()));
    }

    /// <inheritdoc />
    public int CompareTo(NodeContextPath other)
    {
        // Shorter paths sort first, so root elements come before nested ones.
        int lengthCompare = PathLength.CompareTo(other.PathLength);
        if (lengthCompare != 0)
            return lengthCompare;
        for (int i = 0; i < PathLength; i++)
        {
            INode n1 = this.GetNode(i);
            INode n2 = other.GetNode(i);
            int comparison = n1.IndexInGroup.CompareTo(n2.IndexInGroup);
            if (comparison != 0)
                return comparison;
        }

        return 0;
    }

    public int FindSharedRootLength(NodeContextPath other)
    {
        if (path == other.path)
            return PathLength;
        for (int i = 0; i < PathLength; i++)
        {
            if (i == other.PathLength)
                return i;
            // This uses reference comparison, while Equals uses Equals. For example, [A, B] and
            // [A, C] share a root length of 1.
            if (this[i] != other[i])
                return i;
        }
        return PathLength;
    }
}
