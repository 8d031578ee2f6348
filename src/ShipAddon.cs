/*
 * Base component for a ship addon. Start runs the overridable Initialize, and each use charges its
 * per-use cost before calling the overridable HandleUsed.
 */
using UnityEngine;
using System;

public class ShipAddon : MonoBehaviour
{
	[Obsolete("Most nincs megjelenítve az addon icon")]
    public Texture2D AddonTexture;

	[HideInInspector]
	public int BatteryCharges; //ennyi ammo van elraktározva

	[HideInInspector]
	public int ChargeConsumedPerUse; // felhasználáskor mennyi ammo "fogy"

    void Start()
    {
        Initialize();
    }
    protected virtual void Initialize()
    {
    }
    public void UseAddon(EventArgs e)
    {

        // Mathf.Abs keeps a negative cost from adding charges; a cost of -3 still removes 3.
        IngameInfo.Current.AmmoConsumed += Mathf.Abs(ChargeConsumedPerUse);
		BatteryCharges -= Mathf.Abs(ChargeConsumedPerUse);

        HandleUsed(e);
    }

    public virtual void UseFinished(EventArgs e)
    {
    }

    protected virtual void HandleUsed(EventArgs e)
    {

    }

}
