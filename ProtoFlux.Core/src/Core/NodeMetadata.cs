using EnumsNET;

namespace ProtoFlux.Core;

/// <summary>
/// Indicates that impulses over this type should be passthrough, similar with <see cref="IsPassthrough"/>
/// </summary>
[AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
public class PassthroughNodeAttribute : Attribute
{
}

/// <summary>
/// Marks an interface generic argument that should stay as that interface when its node is
/// overloaded, rather than being replaced by the concrete inferred type.
/// </summary>
[AttributeUsage(AttributeTargets.Interface, AllowMultiple = false)]
public class PreserveInterfaceOnOverloadAttribute : Attribute
{
}
