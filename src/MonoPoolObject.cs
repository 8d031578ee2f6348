/*
 * Base for pooled behaviours. The owner pool calls the explicit interface methods, which enable or
 * disable the object through the pool, run the OnVirtualized or OnDevirtualized hook and record
 * whether it is pooled.
 */
using UnityEngine;

abstract class MonoPoolObject : MonoBehaviour, IMonoPoolObject
{
    public IGameObjectPool OwnerPool;
    [HideInInspector]
    public bool Virtualizing;
    bool _virtualized;

    void IMonoPoolObject.VirtualizeObject ()
    {
        // True only while being pooled, so that callbacks can tell pooling apart from real events.
        Virtualizing = true;
        OwnerPool.EnableObject(this, false);
        this.OnVirtualized();
        _virtualized = true;
        Virtualizing = false;
    }

    void IMonoPoolObject.DevirtualizeObject ()
    {
        OwnerPool.EnableObject(this, true);
        this.OnDevirtualized();
        _virtualized = false;
    }

    public bool Virtualized
    {
        get { return _virtualized; }
    }

    protected virtual void OnDevirtualized()
    {
    }

    protected virtual void OnVirtualized()
    {
    }

    /// <summary>
    /// Hands the object back to its owner pool, so OwnerPool must already be set.
    /// </summary>
    public void Virtualize()
    {
        OwnerPool.Virtualize(this);
    }
}
