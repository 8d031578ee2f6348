/// <summary>
/// An ammo pack: buying it refills the ammo to MaxAmmoCount.
/// </summary>
public class AmmoAsset : Item
{
    public const int MaxAmmoCount = 100;
}
