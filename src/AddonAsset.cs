public class AddonAsset : IngameAsset
{
    /// <summary>
    /// The item this addon builds on; -1 for none.
    /// </summary>
    public int BaseItem = -1;
}
