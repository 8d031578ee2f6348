/*
 * Loads the item's game prefab asynchronously from its Url plus a fixed file name, polling once
 * per frame until the load is done.
 */
using System.Collections;
using UnityEngine;

public class IngameAsset : Item
{
    public GameObject GamePrefab;

    public override IEnumerator Initialize()
    {
		var gamePrefabProgress = AssetLink.LoadAssetAsync(Url + "GamePrefab.prefab");

		while (!gamePrefabProgress.isDone)
			yield return null;

        GamePrefab = (GameObject)gamePrefabProgress.asset;
    }
}
