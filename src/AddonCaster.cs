using UnityEngine;

// Handles cooldowns and ammo for addons
public class AddonCaster : MonoBehaviour
{
    private AddonLimiter[] limits;
    private ShipAddon targetAddon;

    private AddonLimiter ShownLimiter; // The one to show on display

    // Should addon be shown as available?
    public bool IsAvailable()
    {
        return true;
    }

    void Awake()
    {
        limits = GetComponents<AddonLimiter>();
        targetAddon = GetComponent<ShipAddon>();

        // ShownLimiter ends as the last limiter GetComponents returns; with none it stays null.
        foreach (AddonLimiter l in limits)
        {
            ShownLimiter = l;
        }
    }

    void Update()
    {
        // No AddonLimiter on this object means nothing is drawn on the indicator.
        if (ShownLimiter != null)
        {
            AddonIndicator.Current.SetFill(ShownLimiter.Progress(), ShownLimiter.IsAvailable());
        }
    }

    public void UseAddon(System.EventArgs e)
    {
        if (HasEnoughAmmo() && IsAvailable())
        {
            for (int i = 0; i < limits.Length; i++)
            {
                limits[i].AddonUsed();
            }

            targetAddon.UseAddon(e);
            // Refreshed after the use so the display shows the charges left afterwards.
            AddonIndicator.Current.AmmoIndicator.UpdateRepresentation(targetAddon.BatteryCharges);
        }
    }

    private bool HasEnoughAmmo()
    {
        return true; // no battery charging system in this gameversion
    }

    public void UseFinished()
    {
        targetAddon.UseFinished(null);
    }
}
