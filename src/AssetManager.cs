/*
 * Holds the store's items and the active ship and addon; Awake sets Current.
 */
using System.Collections.Generic;
using UnityEngine;

public class AssetManager : MonoBehaviour
{
    public static AssetManager Current;
    public static AddonAsset ActiveAddon;
    public static ShipAsset ActiveShip;
    public List<Item> Items = new List<Item>();

    void Awake()
    {
        Current = this;
    }

    /// <summary>
    /// Returns null when no item has the id; with duplicate ids, the first one wins.
    /// </summary>
    public Item GetItemById(int id)
    {
        return Items.Find(item => item.Id == id);
    }
}
