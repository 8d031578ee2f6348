using System;

/// <summary>
/// A pack of crystals, bought with real money through the app store.
/// </summary>
public class CrystalAsset : Item
{
    public string DisplayedPrice;

    public override void Buy(Action<PurchaseResult> onResult, bool skipMessageOnSuccess)
    {
        StoreBilling.Purchase(this, paid => onResult(paid ? PurchaseResult.Success : PurchaseResult.Failed));
    }
}
