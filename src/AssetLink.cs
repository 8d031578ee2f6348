/*
 * Loads a resource by path asynchronously, passing straight through to Resources.LoadAsync.
 */
using UnityEngine;

public static class AssetLink
{
    public static ResourceRequest LoadAssetAsync(string path)
    {
        return Resources.LoadAsync(path);
    }
}
