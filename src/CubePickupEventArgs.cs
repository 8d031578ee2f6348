/// <summary>
/// Pickup event data; handlers may change Allow, which starts as true.
/// </summary>
class CubePickupEventArgs : CubeEventArgs
{
    public bool? Allow = true;
    public CubePickupEventArgs(CubeScript cube) : base(cube)
    {}
}
