/// <summary>
/// Lets a pool be asked to virtualize an object, or to enable or disable it.
/// </summary>
interface IGameObjectPool
{
    void Virtualize(MonoPoolObject obj);
    void EnableObject(MonoPoolObject obj, bool enable);
}
