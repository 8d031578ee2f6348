/// <summary>
/// An enum of two values, Normal and Block.
/// </summary>
public enum KockaType
{
    Normal,
    Block
}
