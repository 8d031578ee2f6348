using UnityEngine;

public class Ship : MonoBehaviour
{
    public static Ship Current;
    public float Distance;

    void Awake()
    {
        Current = this;
    }

    /// <summary>
    /// Gives the ship's addon the player's ammo and shows it on the ammo indicator.
    /// </summary>
    public void InitAmmoIndicator()
    {
        var addon = GetComponentInChildren<ShipAddon>();
        addon.BatteryCharges = MusiLocalUser.LocalUser.AmmoCount;
        AddonIndicator.Current.AmmoIndicator.UpdateRepresentation(addon.BatteryCharges);
    }
}
