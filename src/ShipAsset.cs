/// <summary>
/// A store ship that adds nothing to IngameAsset.
/// </summary>
public class ShipAsset : IngameAsset
{
}
