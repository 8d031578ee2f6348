/// <summary>
/// The kinds of store item; each Item carries one as its Category.
/// </summary>
public enum AssetCategory
{
    Crystal,
    Addon,
    Ship,
    Ammo
}
