/*
 * Describes a store item and buys it. The default Buy goes through Cache3.BuyItem and turns the
 * work's final status into a PurchaseResult, and subclasses may override Buy and Initialize.
 */
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Something in the store that the player can own.
/// </summary>
public class Item
{
    public int Id;
    public string Name;
    public string LongDescription;
    public string Url;
    public GameObject StorePrefab;
    public int Price;
    public int SalePrice;
    public bool ForSale;
    public DateTime SaleEnd;
    public AssetCurrency Currency;
    public AssetCategory Category;
    public bool PlayerHas;

    public virtual IEnumerator Initialize()
    {
        yield break;
    }

    public virtual void Buy(Action<PurchaseResult> onResult, bool skipMessageOnSuccess)
    {
        // Any status other than RanToCompletion, such as a fault, is reported as Failed.
        Cache3.BuyItem(this, skipMessageOnSuccess).ContinueWith(work =>
            onResult(work.Status == WorkStatus.RanToCompletion ? PurchaseResult.Success : PurchaseResult.Failed));
    }
}
