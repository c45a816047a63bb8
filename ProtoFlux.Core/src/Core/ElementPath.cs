using System;

namespace ProtoFlux.Core;

/// <summary>
/// A element in the node group, combined with a path of nested nodes that lead to it. The tuple type is
/// an optional constraint that defines the type of the element, or a specific value can also be given for it.
/// Important care is taken that each element is uniquely defined - for example, if <typeparamref name="E"/> is an output reference,
/// the total reference combined with its <see cref="element"/> paths will be unique for all output references, so that
/// different outputs of the same node can always be distinguished.
/// </summary>
/// <typeparam name="E">The element type.</typeparam>
public readonly struct ElementPath<E>: IEquatable<ElementPath<E>>, IComparable<ElementPath<E>> where E: class
{
    /// <summary>
    /// The nested path leading to the element.
    /// </summary>
    public readonly NodeContextPath path;

    /// <summary>
    /// The element.
    /// </summary>
    public readonly E? element;

    /// <summary>
    /// Initializes the element path to a specific tuple with no path.
    /// </summary>
    /// <param name="element">The element in the path.</param>
    public ElementPath(E element)
    {
        this.element = element;
        this.path = new NodeContextPath();
    }

    /// <summary>
    /// Initializes the member path to a specific tuple with a given path.
    /// </summary>
    /// <param name="element">The element in the path.</param>
    /// <param name="path">The node path leading to the element.</param>
    public ElementPath(E element, NodeContextPath path)
    {
        this.path = path;
        this.element = element;
    }

    /// <summary>
    /// Initializes the member path to a specific tuple with a given path.
    /// </summary>
    /// <param name="element">The element in the path.</param>
    /// <param name="path">The node path leading to the element.</param>
    public ElementPath(E element, params INode[] path)
    {
        this.element = element;
        this.path = new NodeContextPath(path);
    }

    /// <summary>
    /// Nests the path deeper in another node group.
    /// </summary>
    /// <param name="node">The node that is being nested into. Make sure to supply the right flavor of node,
    /// depending on the group for which the path is intended.</param>
    public ElementPath<E> Nest(INode node)
    {
        return new ElementPath<E>(element!, path.Nest(node));
    }

    /// <inheritdoc />
    public bool Equals(ElementPath<E> other)
    {
        // Two null elements count as equal, and then only the paths decide.
        if (element == null && other.element != null)
            return false;
        if (element != null && !element.Equals(other.element))
            return false;
        return path.Equals(other.path);
    }

    /// <inheritdoc />
    public override int GetHashCode()
    {
        // Combines the same parts that Equals compares, so equal paths hash equally.
        return HashCode.Combine(element, path.GetHashCode());
    }

    /// <inheritdoc />
    public override string ToString()
    {
        if (path.PathLength == 0)
            return element!.ToString()!;
        return $"{path} -> {element}";
    }

    /// <inheritdoc />
    public int CompareTo(ElementPath<E> other)
    {
        int comparison = path.CompareTo(other.path);
        if (comparison != 0)
            return comparison;
        // The order is path length first, then node index. Elements that are not nodes compare
        // equal when their paths match.
        if (element is INode selfNode && other.element is INode otherNode)
            return selfNode.IndexInGroup.CompareTo(otherNode.IndexInGroup);
        return 0;
    }
}
