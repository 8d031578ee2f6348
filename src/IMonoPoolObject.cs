/// <summary>
/// A pooled object's two hooks, one for being virtualized and one for being devirtualized.
/// </summary>
interface IMonoPoolObject
{
    void VirtualizeObject();
    void DevirtualizeObject();
}
