using System;

namespace ProtoFlux.Core;

/// <summary>
/// Allows to specify a default value for a global reference.
/// This can be useful for node runtimes to provide them with some initial value for the reference.
/// It is evaluated once when the runtime is initialized, and then the value is only present if nothing wrote a value to that global.
/// </summary>
/// <remarks>
/// It is guaranteed that the runtime will run before any global reference writes, so the initial run can be expected to contain the
/// default values.
/// </remarks>
[AttributeUsage(AttributeTargets.Field)]
public class DefaultValueAttribute : Attribute
{
    /// <summary>
    /// Default value of the global reference
    /// </summary>
    public object Value { get; private set; }

    /// <summary>
    /// Make a new <see cref="DefaultValueAttribute"/> with the specified value
    /// </summary>
    /// <param name="value"></param>
    public DefaultValueAttribute(object value)
    {
        // Stored as given; no check is made that it matches the reference's value type.
        Value = value;
    }
}
