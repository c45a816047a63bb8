// Stand-in for the outside Elements library: written for this project from its callers, not the library's own code.
using System;
using System.Runtime.CompilerServices;

namespace Elements.Core;

/// <summary>
/// A set of spherical harmonics coefficients of type <typeparamref name="T"/> (a number, vector or
/// color): a smooth function over directions, such as the light arriving from all around a point.
/// Coefficients are ordered by band l and then m = -l..l, so index = l² + l + m.
/// </summary>
public interface ISphericalHarmonics<T>
{
    /// <summary>The highest band held (1 to 4).</summary>
    int Order { get; }

    /// <summary>How many coefficients there are: (Order + 1)².</summary>
    int CoefficientCount { get; }

    /// <summary>The coefficient at <paramref name="index"/>.</summary>
    T this[int index] { get; }
}

/// <summary>Spherical harmonics up to band 1: 4 coefficients, <c>sh0</c> to <c>sh3</c>.</summary>
public readonly struct SphericalHarmonicsL1<T> : ISphericalHarmonics<T>, IEquatable<SphericalHarmonicsL1<T>> where T : unmanaged
{
    public readonly T sh0;
    public readonly T sh1;
    public readonly T sh2;
    public readonly T sh3;

    public SphericalHarmonicsL1(T sh0, T sh1, T sh2, T sh3)
    {
        this.sh0 = sh0;
        this.sh1 = sh1;
        this.sh2 = sh2;
        this.sh3 = sh3;
    }

    /// <inheritdoc/>
    public int Order => 1;

    /// <inheritdoc/>
    public int CoefficientCount => 4;

    /// <inheritdoc/>
    public T this[int index] => (uint)index < 4u ? Unsafe.Add(ref Unsafe.AsRef(in sh0), index) : throw new ArgumentOutOfRangeException(nameof(index));

    /// <summary>A copy with every coefficient of band l multiplied by order<i>l</i>.</summary>
    public SphericalHarmonicsL1<T> ScaleOrders(float order0, float order1)
    {
        var factors = new[] { order0, order1 };
        return new SphericalHarmonicsL1<T>(
            SphericalHarmonicsHelper.Scale(sh0, factors[0]),
            SphericalHarmonicsHelper.Scale(sh1, factors[1]),
            SphericalHarmonicsHelper.Scale(sh2, factors[1]),
            SphericalHarmonicsHelper.Scale(sh3, factors[1]));
    }

    public bool Equals(SphericalHarmonicsL1<T> other)
    {
        for (int i = 0; i < 4; i++)
            if (!this[i].Equals(other[i]))
                return false;
        return true;
    }

    public override bool Equals(object? obj) => obj is SphericalHarmonicsL1<T> other && Equals(other);

    public override int GetHashCode()
    {
        var hash = new HashCode();
        for (int i = 0; i < 4; i++)
            hash.Add(this[i]);
        return hash.ToHashCode();
    }

    public override string ToString() => "[" + string.Join("; ", new[] { sh0.ToString(), sh1.ToString(), sh2.ToString(), sh3.ToString() }) + "]";
}

/// <summary>Spherical harmonics up to band 2: 9 coefficients, <c>sh0</c> to <c>sh8</c>.</summary>
public readonly struct SphericalHarmonicsL2<T> : ISphericalHarmonics<T>, IEquatable<SphericalHarmonicsL2<T>> where T : unmanaged
{
    public readonly T sh0;
    public readonly T sh1;
    public readonly T sh2;
    public readonly T sh3;
    public readonly T sh4;
    public readonly T sh5;
    public readonly T sh6;
    public readonly T sh7;
    public readonly T sh8;

    public SphericalHarmonicsL2(T sh0, T sh1, T sh2, T sh3, T sh4, T sh5, T sh6, T sh7, T sh8)
    {
        this.sh0 = sh0;
        this.sh1 = sh1;
        this.sh2 = sh2;
        this.sh3 = sh3;
        this.sh4 = sh4;
        this.sh5 = sh5;
        this.sh6 = sh6;
        this.sh7 = sh7;
        this.sh8 = sh8;
    }

    /// <inheritdoc/>
    public int Order => 2;

    /// <inheritdoc/>
    public int CoefficientCount => 9;

    /// <inheritdoc/>
    public T this[int index] => (uint)index < 9u ? Unsafe.Add(ref Unsafe.AsRef(in sh0), index) : throw new ArgumentOutOfRangeException(nameof(index));

    /// <summary>A copy with every coefficient of band l multiplied by order<i>l</i>.</summary>
    public SphericalHarmonicsL2<T> ScaleOrders(float order0, float order1, float order2)
    {
        var factors = new[] { order0, order1, order2 };
        return new SphericalHarmonicsL2<T>(
            SphericalHarmonicsHelper.Scale(sh0, factors[0]),
            SphericalHarmonicsHelper.Scale(sh1, factors[1]),
            SphericalHarmonicsHelper.Scale(sh2, factors[1]),
            SphericalHarmonicsHelper.Scale(sh3, factors[1]),
            SphericalHarmonicsHelper.Scale(sh4, factors[2]),
            SphericalHarmonicsHelper.Scale(sh5, factors[2]),
            SphericalHarmonicsHelper.Scale(sh6, factors[2]),
            SphericalHarmonicsHelper.Scale(sh7, factors[2]),
            SphericalHarmonicsHelper.Scale(sh8, factors[2]));
    }

    public bool Equals(SphericalHarmonicsL2<T> other)
    {
        for (int i = 0; i < 9; i++)
            if (!this[i].Equals(other[i]))
                return false;
        return true;
    }

    public override bool Equals(object? obj) => obj is SphericalHarmonicsL2<T> other && Equals(other);

    public override int GetHashCode()
    {
        var hash = new HashCode();
        for (int i = 0; i < 9; i++)
            hash.Add(this[i]);
        return hash.ToHashCode();
    }

    public override string ToString() => "[" + string.Join("; ", new[] { sh0.ToString(), sh1.ToString(), sh2.ToString(), sh3.ToString(), sh4.ToString(), sh5.ToString(), sh6.ToString(), sh7.ToString(), sh8.ToString() }) + "]";
}

/// <summary>Spherical harmonics up to band 3: 16 coefficients, <c>sh0</c> to <c>sh15</c>.</summary>
public readonly struct SphericalHarmonicsL3<T> : ISphericalHarmonics<T>, IEquatable<SphericalHarmonicsL3<T>> where T : unmanaged
{
    public readonly T sh0;
    public readonly T sh1;
    public readonly T sh2;
    public readonly T sh3;
    public readonly T sh4;
    public readonly T sh5;
    public readonly T sh6;
    public readonly T sh7;
    public readonly T sh8;
    public readonly T sh9;
    public readonly T sh10;
    public readonly T sh11;
    public readonly T sh12;
    public readonly T sh13;
    public readonly T sh14;
    public readonly T sh15;

    public SphericalHarmonicsL3(T sh0, T sh1, T sh2, T sh3, T sh4, T sh5, T sh6, T sh7, T sh8, T sh9, T sh10, T sh11, T sh12, T sh13, T sh14, T sh15)
    {
        this.sh0 = sh0;
        this.sh1 = sh1;
        this.sh2 = sh2;
        this.sh3 = sh3;
        this.sh4 = sh4;
        this.sh5 = sh5;
        this.sh6 = sh6;
        this.sh7 = sh7;
        this.sh8 = sh8;
        this.sh9 = sh9;
        this.sh10 = sh10;
        this.sh11 = sh11;
        this.sh12 = sh12;
        this.sh13 = sh13;
        this.sh14 = sh14;
        this.sh15 = sh15;
    }

    /// <inheritdoc/>
    public int Order => 3;

    /// <inheritdoc/>
    public int CoefficientCount => 16;

    /// <inheritdoc/>
    public T this[int index] => (uint)index < 16u ? Unsafe.Add(ref Unsafe.AsRef(in sh0), index) : throw new ArgumentOutOfRangeException(nameof(index));

    /// <summary>A copy with every coefficient of band l multiplied by order<i>l</i>.</summary>
    public SphericalHarmonicsL3<T> ScaleOrders(float order0, float order1, float order2, float order3)
    {
        var factors = new[] { order0, order1, order2, order3 };
        return new SphericalHarmonicsL3<T>(
            SphericalHarmonicsHelper.Scale(sh0, factors[0]),
            SphericalHarmonicsHelper.Scale(sh1, factors[1]),
            SphericalHarmonicsHelper.Scale(sh2, factors[1]),
            SphericalHarmonicsHelper.Scale(sh3, factors[1]),
            SphericalHarmonicsHelper.Scale(sh4, factors[2]),
            SphericalHarmonicsHelper.Scale(sh5, factors[2]),
            SphericalHarmonicsHelper.Scale(sh6, factors[2]),
            SphericalHarmonicsHelper.Scale(sh7, factors[2]),
            SphericalHarmonicsHelper.Scale(sh8, factors[2]),
            SphericalHarmonicsHelper.Scale(sh9, factors[3]),
            SphericalHarmonicsHelper.Scale(sh10, factors[3]),
            SphericalHarmonicsHelper.Scale(sh11, factors[3]),
            SphericalHarmonicsHelper.Scale(sh12, factors[3]),
            SphericalHarmonicsHelper.Scale(sh13, factors[3]),
            SphericalHarmonicsHelper.Scale(sh14, factors[3]),
            SphericalHarmonicsHelper.Scale(sh15, factors[3]));
    }

    public bool Equals(SphericalHarmonicsL3<T> other)
    {
        for (int i = 0; i < 16; i++)
            if (!this[i].Equals(other[i]))
                return false;
        return true;
    }

    public override bool Equals(object? obj) => obj is SphericalHarmonicsL3<T> other && Equals(other);

    public override int GetHashCode()
    {
        var hash = new HashCode();
        for (int i = 0; i < 16; i++)
            hash.Add(this[i]);
        return hash.ToHashCode();
    }

    public override string ToString() => "[" + string.Join("; ", new[] { sh0.ToString(), sh1.ToString(), sh2.ToString(), sh3.ToString(), sh4.ToString(), sh5.ToString(), sh6.ToString(), sh7.ToString(), sh8.ToString(), sh9.ToString(), sh10.ToString(), sh11.ToString(), sh12.ToString(), sh13.ToString(), sh14.ToString(), sh15.ToString() }) + "]";
}

/// <summary>Spherical harmonics up to band 4: 25 coefficients, <c>sh0</c> to <c>sh24</c>.</summary>
public readonly struct SphericalHarmonicsL4<T> : ISphericalHarmonics<T>, IEquatable<SphericalHarmonicsL4<T>> where T : unmanaged
{
    public readonly T sh0;
    public readonly T sh1;
    public readonly T sh2;
    public readonly T sh3;
    public readonly T sh4;
    public readonly T sh5;
    public readonly T sh6;
    public readonly T sh7;
    public readonly T sh8;
    public readonly T sh9;
    public readonly T sh10;
    public readonly T sh11;
    public readonly T sh12;
    public readonly T sh13;
    public readonly T sh14;
    public readonly T sh15;
    public readonly T sh16;
    public readonly T sh17;
    public readonly T sh18;
    public readonly T sh19;
    public readonly T sh20;
    public readonly T sh21;
    public readonly T sh22;
    public readonly T sh23;
    public readonly T sh24;

    public SphericalHarmonicsL4(T sh0, T sh1, T sh2, T sh3, T sh4, T sh5, T sh6, T sh7, T sh8, T sh9, T sh10, T sh11, T sh12, T sh13, T sh14, T sh15, T sh16, T sh17, T sh18, T sh19, T sh20, T sh21, T sh22, T sh23, T sh24)
    {
        this.sh0 = sh0;
        this.sh1 = sh1;
        this.sh2 = sh2;
        this.sh3 = sh3;
        this.sh4 = sh4;
        this.sh5 = sh5;
        this.sh6 = sh6;
        this.sh7 = sh7;
        this.sh8 = sh8;
        this.sh9 = sh9;
        this.sh10 = sh10;
        this.sh11 = sh11;
        this.sh12 = sh12;
        this.sh13 = sh13;
        this.sh14 = sh14;
        this.sh15 = sh15;
        this.sh16 = sh16;
        this.sh17 = sh17;
        this.sh18 = sh18;
        this.sh19 = sh19;
        this.sh20 = sh20;
        this.sh21 = sh21;
        this.sh22 = sh22;
        this.sh23 = sh23;
        this.sh24 = sh24;
    }

    /// <inheritdoc/>
    public int Order => 4;

    /// <inheritdoc/>
    public int CoefficientCount => 25;

    /// <inheritdoc/>
    public T this[int index] => (uint)index < 25u ? Unsafe.Add(ref Unsafe.AsRef(in sh0), index) : throw new ArgumentOutOfRangeException(nameof(index));

    /// <summary>A copy with every coefficient of band l multiplied by order<i>l</i>.</summary>
    public SphericalHarmonicsL4<T> ScaleOrders(float order0, float order1, float order2, float order3, float order4)
    {
        var factors = new[] { order0, order1, order2, order3, order4 };
        return new SphericalHarmonicsL4<T>(
            SphericalHarmonicsHelper.Scale(sh0, factors[0]),
            SphericalHarmonicsHelper.Scale(sh1, factors[1]),
            SphericalHarmonicsHelper.Scale(sh2, factors[1]),
            SphericalHarmonicsHelper.Scale(sh3, factors[1]),
            SphericalHarmonicsHelper.Scale(sh4, factors[2]),
            SphericalHarmonicsHelper.Scale(sh5, factors[2]),
            SphericalHarmonicsHelper.Scale(sh6, factors[2]),
            SphericalHarmonicsHelper.Scale(sh7, factors[2]),
            SphericalHarmonicsHelper.Scale(sh8, factors[2]),
            SphericalHarmonicsHelper.Scale(sh9, factors[3]),
            SphericalHarmonicsHelper.Scale(sh10, factors[3]),
            SphericalHarmonicsHelper.Scale(sh11, factors[3]),
            SphericalHarmonicsHelper.Scale(sh12, factors[3]),
            SphericalHarmonicsHelper.Scale(sh13, factors[3]),
            SphericalHarmonicsHelper.Scale(sh14, factors[3]),
            SphericalHarmonicsHelper.Scale(sh15, factors[3]),
            SphericalHarmonicsHelper.Scale(sh16, factors[4]),
            SphericalHarmonicsHelper.Scale(sh17, factors[4]),
            SphericalHarmonicsHelper.Scale(sh18, factors[4]),
            SphericalHarmonicsHelper.Scale(sh19, factors[4]),
            SphericalHarmonicsHelper.Scale(sh20, factors[4]),
            SphericalHarmonicsHelper.Scale(sh21, factors[4]),
            SphericalHarmonicsHelper.Scale(sh22, factors[4]),
            SphericalHarmonicsHelper.Scale(sh23, factors[4]),
            SphericalHarmonicsHelper.Scale(sh24, factors[4]));
    }

    public bool Equals(SphericalHarmonicsL4<T> other)
    {
        for (int i = 0; i < 25; i++)
            if (!this[i].Equals(other[i]))
                return false;
        return true;
    }

    public override bool Equals(object? obj) => obj is SphericalHarmonicsL4<T> other && Equals(other);

    public override int GetHashCode()
    {
        var hash = new HashCode();
        for (int i = 0; i < 25; i++)
            hash.Add(this[i]);
        return hash.ToHashCode();
    }

    public override string ToString() => "[" + string.Join("; ", new[] { sh0.ToString(), sh1.ToString(), sh2.ToString(), sh3.ToString(), sh4.ToString(), sh5.ToString(), sh6.ToString(), sh7.ToString(), sh8.ToString(), sh9.ToString(), sh10.ToString(), sh11.ToString(), sh12.ToString(), sh13.ToString(), sh14.ToString(), sh15.ToString(), sh16.ToString(), sh17.ToString(), sh18.ToString(), sh19.ToString(), sh20.ToString(), sh21.ToString(), sh22.ToString(), sh23.ToString(), sh24.ToString() }) + "]";
}

/// <summary>Evaluates spherical harmonics along directions.</summary>
public static class SphericalHarmonicsHelper
{
    /// <summary>
    /// The value of the harmonics along <paramref name="direction"/> (expected to be of unit length):
    /// the sum of each coefficient times the real spherical harmonic basis function for its band and
    /// index, with the usual orthonormal scaling.
    /// </summary>
    public static T Evaluate<T>(ISphericalHarmonics<T> sh, float3 direction)
    {
        Span<float> basis = stackalloc float[sh.CoefficientCount];
        EvaluateBasis(sh.Order, direction, basis);
        T sum = Coder<T>.Scale(sh[0], basis[0]);
        for (int i = 1; i < basis.Length; i++)
            sum = Coder<T>.Add(sum, Coder<T>.Scale(sh[i], basis[i]));
        return sum;
    }

    /// <summary>Whether <paramref name="shType"/> is a spherical harmonics set whose coefficients can be scaled and added.</summary>
    public static bool IsSupported(Type shType)
    {
        if (!shType.IsGenericType)
            return false;
        var definition = shType.GetGenericTypeDefinition();
        if (definition != typeof(SphericalHarmonicsL1<>) && definition != typeof(SphericalHarmonicsL2<>)
            && definition != typeof(SphericalHarmonicsL3<>) && definition != typeof(SphericalHarmonicsL4<>))
            return false;
        return (bool)typeof(SphericalHarmonicsHelper).GetMethod(nameof(SupportsElement), System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static)!
            .MakeGenericMethod(shType.GetGenericArguments()[0]).Invoke(null, null)!;
    }

    static bool SupportsElement<T>() => Coder<T>.SupportsAddSub && Coder<T>.SupportsScale;

    internal static T Scale<T>(T value, float factor) => Coder<T>.Scale(value, factor);

    /// <summary>
    /// Fills <paramref name="basis"/> with the real spherical harmonics Y(l, m) up to band
    /// <paramref name="order"/> at a unit direction, at index l² + l + m. Uses the associated
    /// Legendre recurrence on z, with the azimuthal part taken from powers of (x + iy).
    /// </summary>
    internal static void EvaluateBasis(int order, float3 direction, Span<float> basis)
    {
        double x = direction.x, y = direction.y, z = direction.z;
        double cos = 1.0, sin = 0.0; // Re and Im of (x + iy)^m
        double diagonal = 1.0;       // (2m - 1)!!, the reduced Legendre value Q(m, m)
        for (int m = 0; m <= order; m++)
        {
            if (m > 0)
            {
                (cos, sin) = (cos * x - sin * y, cos * y + sin * x);
                diagonal *= 2 * m - 1;
            }
            double previous = 0.0, current = diagonal;
            for (int l = m; l <= order; l++)
            {
                if (l > m)
                {
                    double next = l == m + 1 ? z * (2 * m + 1) * current : ((2 * l - 1) * z * current - (l + m - 1) * previous) / (l - m);
                    previous = current;
                    current = next;
                }
                double k = Math.Sqrt((2 * l + 1) / (4 * Math.PI) * Factorial(l - m) / Factorial(l + m));
                if (m == 0)
                {
                    basis[l * l + l] = (float)(k * current);
                }
                else
                {
                    basis[l * l + l + m] = (float)(Math.Sqrt(2.0) * k * current * cos);
                    basis[l * l + l - m] = (float)(Math.Sqrt(2.0) * k * current * sin);
                }
            }
        }
    }

    static double Factorial(int n)
    {
        double result = 1.0;
        for (int i = 2; i <= n; i++)
            result *= i;
        return result;
    }
}
