/// <summary>
/// The currency an Item's price is in, held in Item.Currency.
/// </summary>
public enum AssetCurrency
{
    Coin,
    Crystal
}
