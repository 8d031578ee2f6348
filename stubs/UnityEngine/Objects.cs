// Stand-in for the Unity engine (UnityEngine), not the engine: only the objects, components and
// copies that the game's scripts use, with plain working bodies so that they run without Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            return ReferenceEquals(a, b) || Dead(a) && Dead(b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        static bool Dead(Object o)
        {
            return ReferenceEquals(o, null) || o.destroyed;
        }

        /// <summary>
        /// Copies a material, or a GameObject with its children and components (of a component: its
        /// GameObject, answering the copy's component). Public and serialized fields are copied, and
        /// those that point inside the copied tree point at the copies. The copy's root is active.
        /// </summary>
        public static Object Instantiate(Object original)
        {
            var material = original as Material;
            if (material != null)
                return new Material(material);
            var component = original as Component;
            var root = component != null ? component.gameObject : (GameObject)original;
            var map = new Dictionary<Object, Object>();
            var copy = root.CopyTree(map);
            foreach (var pair in map)
            {
                if (pair.Key is Component)
                    CopyFields(pair.Key, pair.Value, map);
                else if (pair.Key != root)
                    ((GameObject)pair.Value).active = ((GameObject)pair.Key).active;
            }
            copy.SetActive(true);
            return map[original];
        }

        static void CopyFields(object from, object to, Dictionary<Object, Object> map)
        {
            for (var type = from.GetType(); type != typeof(Object); type = type.BaseType)
                foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if ((field.IsPublic || field.IsDefined(typeof(SerializeField))) && !field.IsInitOnly)
                        field.SetValue(to, Remap(field.GetValue(from), map));
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            var obj = value as Object;
            Object copy;
            if (obj != null)
                return map.TryGetValue(obj, out copy) ? copy : obj;
            var array = value as Array;
            if (array != null)
            {
                array = (Array)array.Clone();
                for (int i = 0; i < array.Length; i++)
                    array.SetValue(Remap(array.GetValue(i), map), i);
                return array;
            }
            var list = value as IList;
            if (list == null)
                return value;
            var listCopy = (IList)Activator.CreateInstance(value.GetType());
            foreach (var item in list)
                listCopy.Add(Remap(item, map));
            return listCopy;
        }

        /// <summary>
        /// Destroys at once: children first, then components, which get OnDestroy if they had Awake.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj == null)
                return;
            obj.destroyed = true;
            if (obj is Component component)
            {
                component.gameObject.components.Remove(component);
                if (component.awoken)
                    EngineLoop.Send(component, "OnDestroy", null);
                return;
            }
            if (!(obj is GameObject go))
                return;
            foreach (var child in go.transform.children.ToArray())
                Destroy(child.gameObject);
            foreach (var c in go.components.ToArray())
                Destroy(c);
            go.transform.parent = null;
            GameObject.All.Remove(go);
        }
    }

    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> All = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;
        public int layer;

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            transform = new Transform();
            transform.owner = this;
            components.Add(transform);
            All.Add(this);
        }

        public Transform transform { get; private set; }

        public bool activeSelf { get { return active; } }

        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        /// <summary>
        /// Activating sends Awake to the components below that never had it.
        /// </summary>
        public void SetActive(bool value)
        {
            active = value;
            if (activeInHierarchy)
                Wake();
        }

        internal void Wake()
        {
            foreach (var c in components.ToArray())
                c.Wake();
            foreach (var child in transform.children.ToArray())
                if (child.gameObject.active)
                    child.gameObject.Wake();
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.owner = this;
            components.Add(c);
            if (activeInHierarchy)
                c.Wake();
            return c;
        }

        internal GameObject CopyTree(Dictionary<Object, Object> map)
        {
            var copy = new GameObject(name) { layer = layer, active = false };
            map[this] = copy;
            map[transform] = copy.transform;
            foreach (var c in components)
                if (c != transform)
                    map[c] = copy.AddComponent(c.GetType());
            foreach (var child in transform.children)
                child.gameObject.CopyTree(map).transform.parent = copy.transform;
            return copy;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T[] GetComponents<T>()
        {
            return components.OfType<T>().ToArray();
        }

        /// <summary>
        /// Looks on this object and its children, skipping inactive ones, as Unity does by default.
        /// </summary>
        public T[] GetComponentsInChildren<T>()
        {
            if (!activeInHierarchy)
                return new T[0];
            return components.OfType<T>().Concat(transform.children.SelectMany(c => c.gameObject.GetComponentsInChildren<T>())).ToArray();
        }

        public T GetComponentInChildren<T>()
        {
            return GetComponentsInChildren<T>().FirstOrDefault();
        }

        public void SendMessage(string methodName, object value = null)
        {
            foreach (var c in components.ToArray())
                EngineLoop.Send(c, methodName, value);
        }
    }

    public class Component : Object
    {
        internal GameObject owner;
        internal bool awoken;

        internal void Wake()
        {
            if (awoken)
                return;
            awoken = true;
            EngineLoop.Send(this, "Awake", null);
        }

        public GameObject gameObject { get { return owner; } }
        public Transform transform { get { return owner.transform; } }

        public override string name
        {
            get { return owner.name; }
            set { owner.name = value; }
        }

        public T GetComponent<T>() { return owner.GetComponent<T>(); }
        public T[] GetComponents<T>() { return owner.GetComponents<T>(); }
        public T GetComponentInChildren<T>() { return owner.GetComponentInChildren<T>(); }
        public T[] GetComponentsInChildren<T>() { return owner.GetComponentsInChildren<T>(); }
    }

    public class Behaviour : Component
    {
        [SerializeField]
        bool _enabled = true;
        internal bool started;

        public bool enabled
        {
            get { return _enabled; }
            set { _enabled = value; }
        }
    }

    public class MonoBehaviour : Behaviour
    {
    }

    public class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform _parent;
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Vector3 localEulerAngles;
        public Quaternion rotation = Quaternion.identity;

        internal Transform()
        {
        }

        public Transform parent
        {
            get { return _parent; }
            set
            {
                if (ReferenceEquals(_parent, value))
                    return;
                if (!ReferenceEquals(_parent, null))
                    _parent.children.Remove(this);
                _parent = value;
                if (ReferenceEquals(value, null))
                    return;
                value.children.Add(this);
                if (gameObject.activeInHierarchy)
                    gameObject.Wake();
            }
        }

        public int childCount { get { return children.Count; } }

        public IEnumerator GetEnumerator()
        {
            return children.ToArray().GetEnumerator();
        }
    }
}
