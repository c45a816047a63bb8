namespace ProtoFlux.Core;

/// <summary>
/// A global reference contained in a global ref list.
/// </summary>
/// <typeparam name="T">The type of value contained in the global reference</typeparam>
public class ListGlobalRef<T> : GlobalRef<T>
{
    /// <summary>
    /// The owning list
    /// </summary>
    public GlobalRefList List { get; private set; }

    /// <summary>
    /// Wraps a global reference as an entry into a global ref list 
    /// </summary>
    /// <param name="list"></param>
    /// <param name="index"></param>
    public ListGlobalRef(GlobalRefList list, int index) : base(list.OwnerNode, index)
    {
        // The base reference is owned by the list's owner node at the given index.
        List = list;
    }
}
