using System;
using UnityEngine;

static class Utils
{
    public static int Clamp(int value, int min, int max)
    {
        return value < min ? min : value > max ? max : value;
    }

    public static void Printf(string format, params object[] args)
    {
        Debug.Log(string.Format(format, args));
    }

    public static bool Approximately(float a, float b)
    {
        return Math.Abs(a - b) < 1e-6f;
    }

    public static void Assert(bool condition, string message)
    {
        if (!condition)
            Debug.Log("Assertion failed: " + message);
    }

    public static void SetLayerRecursively(GameObject obj, int layer)
    {
        obj.layer = layer;
        foreach (Transform child in obj.transform)
            SetLayerRecursively(child.gameObject, layer);
    }
}
