/*
 * Recycles MonoPoolObject instances through a queue. Get hands out a queued object, or
 * instantiates a new prefab copy when the queue is empty, and Virtualize disables an object and
 * queues it again. The pool is filled either by cloning the prefab or by adopting the parent's
 * existing children. Each object is put under the parent, given the prefab's scale, disabled and
 * marked with this pool as its owner. Mode decides whether disabling turns off the whole
 * GameObject or only the script.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using LinqHack;
using UnityEngine;

class GameObjectPool <T> : IEnumerable, IGameObjectPool, IEnumerable<T> where T : MonoPoolObject
{
    T _prefab;
    protected Queue<T> Pool;
    
    Transform _parent;

    public GameObjectPool (int bufferSize, T prefab, Transform parent)
        : this (bufferSize, prefab, parent, DisableMode.GameObject)
    {
    }

    public DisableMode Mode = DisableMode.GameObject;

    public GameObjectPool (int bufferSize, T prefab, Transform parent, DisableMode mode)
    {
        Pool = new Queue <T> (bufferSize);
        _prefab = prefab;
        _parent = parent;
        Mode = mode;
        for (int i = 0; i < bufferSize; i++)
            EnqueueNew ();
    }

    public GameObjectPool (T prefab, Transform parent)
        : this (prefab, parent, DisableMode.GameObject)
    {
    }

    public GameObjectPool (T prefab, Transform parent, DisableMode mode)
    {
        // Capacity is sized to the number of existing children.
        Pool = new Queue<T>(parent.childCount);
        _prefab = prefab;
        _parent = parent;
        Mode = mode;
        // Adopts each direct child of parent through its T component.
        var poolObjects = LinqUtils.ToArray<T>(LinqUtils.Select<Transform, T>(LinqUtils.Cast<Transform>(parent), trans => trans.GetComponent<T>()));
        foreach (var poolObject in poolObjects)
        {
            PrepareObject(poolObject);
            Pool.Enqueue(poolObject);
        }
    }

    /// <summary>
    /// Non-generic entry point; the cast throws if obj is not a T.
    /// </summary>
    void IGameObjectPool.Virtualize (MonoPoolObject obj)
    {
        Virtualize ((T)obj);
    }

    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator ()
    {
        return Pool.GetEnumerator ();
    }

    void IGameObjectPool.EnableObject (MonoPoolObject obj, bool enable)
    {
        // Any other Mode leaves the object as it is.
        switch (Mode) {
        case DisableMode.GameObject:
            obj.gameObject.SetActive (enable);
            break;
        case DisableMode.Script:
            obj.enabled = enable;
            break;
        }
    }

    /// <summary>
    /// Counts only idle queued objects, not ones handed out.
    /// </summary>
    public int InBuffer {
        get { return Pool.Count; }
    }

    protected void PrepareObject (T gobj)
    {
        EnableObject (gobj, false);
        gobj.OwnerPool = this;
        gobj.transform.parent = _parent;
        // Resets the scale to the prefab's, since reparenting keeps world scale and changes local
        // scale.
        gobj.transform.localScale = _prefab.transform.localScale;
    }

    T MakeNew ()
    {
        T obj = (T)UnityEngine.Object.Instantiate (_prefab);
        PrepareObject (obj);
        return obj;
    }

    protected void EnqueueNew ()
    {
        Pool.Enqueue (MakeNew ());
    }

    public virtual T Get ()
    {
        bool isNew;
        return Get (out isNew);
    }

    public virtual T Get (out bool isNew)
    {
        T obj;
        // An empty pool never fails: it creates an instance, and isNew reports this.
        if (Pool.Count == 0) {
            obj = MakeNew ();
            isNew = true;
        } else {
            obj = Pool.Dequeue ();
            isNew = false;
        }
        ((IMonoPoolObject)obj).DevirtualizeObject ();

        return obj;
    }

    public virtual void Virtualize (T obj)
    {
        // Keeps an object from being queued twice when it is virtualized again.
        if (obj.Virtualized)
            return;
        ((IMonoPoolObject)obj).VirtualizeObject ();
        Pool.Enqueue (obj);
    }

    /// <summary>
    /// Enumerates only idle queued objects.
    /// </summary>
    public IEnumerator<T> GetEnumerator ()
    {
        return Pool.GetEnumerator ();
    }

    protected void EnableObject (MonoPoolObject obj, bool enable)
    {
        (this as IGameObjectPool).EnableObject (obj, enable);
    }
}
