// Stand-in for the outside Elements library: written for this project from its callers, not the library's own code.
using System;

namespace Elements.Core;

public static partial class MathX
{
    // Simplex noise: smooth pseudo-random gradient noise, evaluated by summing the contributions
    // of the corners of the simplex (segment, triangle, tetrahedron, pentachoron) that holds the
    // point. Each corner gets a gradient picked by hashing its lattice coordinates, and its
    // contribution fades out with the distance to the point. The results lie in about -1..1 and are
    // the same on every run.

    static readonly byte[] perm = BuildPermutation();

    static byte[] BuildPermutation()
    {
        // A fixed shuffle of 0..255 (Fisher-Yates driven by a small linear congruential generator),
        // stored twice so indices up to 511 need no wrapping.
        var p = new byte[256];
        for (int i = 0; i < 256; i++)
            p[i] = (byte)i;
        uint state = 0x2545F491u;
        for (int i = 255; i > 0; i--)
        {
            state = state * 1664525u + 1013904223u;
            int j = (int)((state >> 8) % (uint)(i + 1));
            (p[i], p[j]) = (p[j], p[i]);
        }
        var doubled = new byte[512];
        for (int i = 0; i < 512; i++)
            doubled[i] = p[i & 255];
        return doubled;
    }

    static int Hash(int i) => perm[i & 255];

    static int FastFloor(float x) => x >= 0 ? (int)x : (int)x - 1;

    /// <summary>One-dimensional simplex noise at <paramref name="x"/>, in about -1..1.</summary>
    public static float SimplexNoise(float x)
    {
        int i0 = FastFloor(x);
        float x0 = x - i0;
        float x1 = x0 - 1f;
        return 0.395f * (Corner1(Hash(i0), x0) + Corner1(Hash(i0 + 1), x1));
    }

    static float Corner1(int hash, float x)
    {
        float t = 1f - x * x;
        if (t <= 0f)
            return 0f;
        // Gradients 1..8, either sign.
        float g = 1f + (hash & 7);
        if ((hash & 8) != 0)
            g = -g;
        t *= t;
        return t * t * g * x;
    }

    static readonly float[] grad2 = { 1, 1, -1, 1, 1, -1, -1, -1, 1, 0, -1, 0, 0, 1, 0, -1 };

    /// <summary>Two-dimensional simplex noise at <paramref name="position"/>, in about -1..1.</summary>
    public static float SimplexNoise2D(float2 position)
    {
        const float F2 = 0.36602540378f; // (sqrt(3) - 1) / 2: skews the plane onto the square grid
        const float G2 = 0.21132486540f; // (3 - sqrt(3)) / 6: unskews it back
        float s = (position.x + position.y) * F2;
        int i = FastFloor(position.x + s);
        int j = FastFloor(position.y + s);
        float t = (i + j) * G2;
        float x0 = position.x - (i - t);
        float y0 = position.y - (j - t);
        // The lower or upper triangle of the skewed square.
        int i1 = x0 > y0 ? 1 : 0;
        int j1 = 1 - i1;
        float x1 = x0 - i1 + G2, y1 = y0 - j1 + G2;
        float x2 = x0 - 1f + 2f * G2, y2 = y0 - 1f + 2f * G2;
        float n = Corner2(Hash(i + Hash(j)), x0, y0)
            + Corner2(Hash(i + i1 + Hash(j + j1)), x1, y1)
            + Corner2(Hash(i + 1 + Hash(j + 1)), x2, y2);
        return 70f * n;
    }

    static float Corner2(int hash, float x, float y)
    {
        float t = 0.5f - x * x - y * y;
        if (t <= 0f)
            return 0f;
        int g = (hash & 7) * 2;
        t *= t;
        return t * t * (grad2[g] * x + grad2[g + 1] * y);
    }

    static readonly float[] grad3 =
    {
        1, 1, 0, -1, 1, 0, 1, -1, 0, -1, -1, 0,
        1, 0, 1, -1, 0, 1, 1, 0, -1, -1, 0, -1,
        0, 1, 1, 0, -1, 1, 0, 1, -1, 0, -1, -1,
    };

    /// <summary>Three-dimensional simplex noise at <paramref name="position"/>, in about -1..1.</summary>
    public static float SimplexNoise3D(float3 position)
    {
        const float F3 = 1f / 3f;
        const float G3 = 1f / 6f;
        float x = position.x, y = position.y, z = position.z;
        float s = (x + y + z) * F3;
        int i = FastFloor(x + s), j = FastFloor(y + s), k = FastFloor(z + s);
        float t = (i + j + k) * G3;
        float x0 = x - (i - t), y0 = y - (j - t), z0 = z - (k - t);
        // Which of the six tetrahedra of the skewed cube holds the point: step along the axes in
        // order of decreasing offset.
        int i1, j1, k1, i2, j2, k2;
        if (x0 >= y0)
        {
            if (y0 >= z0) { i1 = 1; j1 = 0; k1 = 0; i2 = 1; j2 = 1; k2 = 0; }
            else if (x0 >= z0) { i1 = 1; j1 = 0; k1 = 0; i2 = 1; j2 = 0; k2 = 1; }
            else { i1 = 0; j1 = 0; k1 = 1; i2 = 1; j2 = 0; k2 = 1; }
        }
        else
        {
            if (y0 < z0) { i1 = 0; j1 = 0; k1 = 1; i2 = 0; j2 = 1; k2 = 1; }
            else if (x0 < z0) { i1 = 0; j1 = 1; k1 = 0; i2 = 0; j2 = 1; k2 = 1; }
            else { i1 = 0; j1 = 1; k1 = 0; i2 = 1; j2 = 1; k2 = 0; }
        }
        float n = Corner3(Hash(i + Hash(j + Hash(k))), x0, y0, z0)
            + Corner3(Hash(i + i1 + Hash(j + j1 + Hash(k + k1))), x0 - i1 + G3, y0 - j1 + G3, z0 - k1 + G3)
            + Corner3(Hash(i + i2 + Hash(j + j2 + Hash(k + k2))), x0 - i2 + 2f * G3, y0 - j2 + 2f * G3, z0 - k2 + 2f * G3)
            + Corner3(Hash(i + 1 + Hash(j + 1 + Hash(k + 1))), x0 - 1f + 3f * G3, y0 - 1f + 3f * G3, z0 - 1f + 3f * G3);
        return 32f * n;
    }

    static float Corner3(int hash, float x, float y, float z)
    {
        float t = 0.6f - x * x - y * y - z * z;
        if (t <= 0f)
            return 0f;
        int g = (hash % 12) * 3;
        t *= t;
        return t * t * (grad3[g] * x + grad3[g + 1] * y + grad3[g + 2] * z);
    }

    /// <summary>Four-dimensional simplex noise at <paramref name="position"/>, in about -1..1.</summary>
    public static float SimplexNoise4D(float4 position)
    {
        const float F4 = 0.30901699437f; // (sqrt(5) - 1) / 4
        const float G4 = 0.13819660113f; // (5 - sqrt(5)) / 20
        float x = position.x, y = position.y, z = position.z, w = position.w;
        float s = (x + y + z + w) * F4;
        int i = FastFloor(x + s), j = FastFloor(y + s), k = FastFloor(z + s), l = FastFloor(w + s);
        float t = (i + j + k + l) * G4;
        Span<float> d = stackalloc float[] { x - (i - t), y - (j - t), z - (k - t), w - (l - t) };
        // Rank the offsets: the corners of the simplex are reached by stepping along the axes from
        // the largest offset to the smallest.
        Span<int> rank = stackalloc int[4];
        for (int a = 0; a < 4; a++)
            for (int b = a + 1; b < 4; b++)
                if (d[a] > d[b]) rank[a]++; else rank[b]++;
        Span<int> cell = stackalloc int[] { i, j, k, l };
        Span<int> step = stackalloc int[4];
        float n = 0f;
        for (int corner = 0; corner <= 4; corner++)
        {
            // At step c every axis whose rank is at least 4 - c has been stepped along.
            for (int a = 0; a < 4; a++)
                step[a] = rank[a] >= 4 - corner ? 1 : 0;
            float offset = corner * G4;
            int hash = Hash(cell[0] + step[0] + Hash(cell[1] + step[1] + Hash(cell[2] + step[2] + Hash(cell[3] + step[3]))));
            n += Corner4(hash, d[0] - step[0] + offset, d[1] - step[1] + offset, d[2] - step[2] + offset, d[3] - step[3] + offset);
        }
        return 27f * n;
    }

    static float Corner4(int hash, float x, float y, float z, float w)
    {
        float t = 0.6f - x * x - y * y - z * z - w * w;
        if (t <= 0f)
            return 0f;
        // The 32 gradients are the edge midpoints of a 4D hypercube: one axis 0, the others ±1.
        int h = hash & 31;
        int zeroAxis = h >> 3;
        float sa = (h & 1) == 0 ? 1f : -1f, sb = (h & 2) == 0 ? 1f : -1f, sc = (h & 4) == 0 ? 1f : -1f;
        float dot = zeroAxis switch
        {
            0 => sa * y + sb * z + sc * w,
            1 => sa * x + sb * z + sc * w,
            2 => sa * x + sb * y + sc * w,
            _ => sa * x + sb * y + sc * z,
        };
        t *= t;
        return t * t * dot;
    }
}
