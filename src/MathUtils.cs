using System;
using UnityEngine;

static class MathUtils
{
    /// <summary>
    /// Math.Round rounds halves to even, so 2.5 with multiple 1 gives 2.
    /// </summary>
    public static float RoundToNearestMultiple(float value, float multiple)
    {
        return (float)Math.Round(value / multiple) * multiple;
    }

    /// <summary>
    /// Avoids a square root: (1,2,2) against the origin gives 9.
    /// </summary>
    public static float SqrDistance(Vector3 a, Vector3 b)
    {
        var d = a - b;
        return d.x * d.x + d.y * d.y + d.z * d.z;
    }
}
