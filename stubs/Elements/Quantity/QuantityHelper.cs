// Stand-in for the outside Elements library: written for this project from its callers, not the library's own code.
namespace Elements.Quantity;

/// <summary>Looks up units of a quantity by name.</summary>
public static class QuantityHelper
{
    /// <summary>The unit of <typeparamref name="U"/> with this symbol or name, or null.</summary>
    public static Unit<U>? GetUnitByName<U>(string? name) where U : unmanaged, IQuantity<U> => Unit<U>.Find(name);
}
