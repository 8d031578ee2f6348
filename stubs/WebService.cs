// Stand-in for the game's web service (its server): one player's data kept in memory, answering
// at once. A purchase is refused without enough of its currency; nothing is granted unpaid.
using System;
using System.Collections.Generic;
using Networking;

public static class WebService
{
    public static int Coins, Crystals, Ammo;
    public static readonly HashSet<int> OwnedItems = new HashSet<int>();
    public static int ActiveShipId, ActiveAddonId = -1;
    public static readonly Dictionary<(string TrackId, int Difficulty), IngamePositionData[]> RankThresholds = new Dictionary<(string, int), IngamePositionData[]>();
    public static Quest ActiveQuest;

    public static void ModifyActiveSetup(int shipId, int addonId)
    {
        ActiveShipId = shipId;
        ActiveAddonId = addonId;
    }

    public static IngamePositionData[] GetIngameFeedback(string trackId, int difficulty)
    {
        IngamePositionData[] thresholds;
        RankThresholds.TryGetValue((trackId, difficulty), out thresholds);
        return thresholds;
    }

    public static Quest GetActiveQuest()
    {
        if (ActiveQuest == null)
            throw new InvalidOperationException("No active quest");
        return ActiveQuest;
    }

    /// <summary>
    /// Takes the price (the sale price while on sale) in the item's currency and records the item;
    /// an ammo pack refills the ammo. Answers the new coins, crystals and ammo.
    /// </summary>
    public static (int Coins, int Crystals, int Ammo) BuyItem(Item item)
    {
        int price = item.ForSale ? item.SalePrice : item.Price;
        bool coins = item.Currency == AssetCurrency.Coin;
        if ((coins ? Coins : Crystals) < price)
            throw new InvalidOperationException("Not enough " + item.Currency + " for " + item.Name);
        if (coins)
            Coins -= price;
        else
            Crystals -= price;
        OwnedItems.Add(item.Id);
        if (item is AmmoAsset)
            Ammo = AmmoAsset.MaxAmmoCount;
        return (Coins, Crystals, Ammo);
    }
}
