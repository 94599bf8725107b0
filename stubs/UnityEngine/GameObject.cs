// Stand-in for UnityEngine.GameObject: components, activity, layer and lookup by name.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        bool _activeSelf = true;
        Transform _transform;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name)
        {
            this.name = name;
            _transform = new Transform();
            _transform.Attach(this);
            components.Add(_transform);
            EngineLoop.Register(this);
        }

        public GameObject(string name, params Type[] components) : this(name)
        {
            foreach (Type t in components)
            {
                AddComponent(t);
            }
        }

        public Transform transform
        {
            get { return _transform; }
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public int layer { get; set; }

        public string tag { get; set; } = "Untagged";

        public bool activeSelf
        {
            get { return _activeSelf; }
        }

        public bool activeInHierarchy
        {
            get
            {
                Transform p = _transform.parent;
                return _activeSelf && !destroyed && (p == null || p.gameObject.activeInHierarchy);
            }
        }

        public void SetActive(bool value)
        {
            if (_activeSelf == value)
            {
                return;
            }
            bool was = activeInHierarchy;
            _activeSelf = value;
            if (was != activeInHierarchy)
            {
                EngineLoop.ActivityChanged(this, !was);
            }
        }

        public bool CompareTag(string tag)
        {
            return this.tag == tag;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type componentType)
        {
            Component c = (Component)Activator.CreateInstance(componentType, true);
            c.Attach(this);
            components.Add(c);
            EngineLoop.Added(c);
            return c;
        }

        public T GetComponent<T>()
        {
            return (T)(object)GetComponent(typeof(T));
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in components)
            {
                if (type.IsInstanceOfType(c) && !c.destroyed)
                {
                    return c;
                }
            }
            return null;
        }

        public Component GetComponent(string type)
        {
            foreach (Component c in components)
            {
                if (c.GetType().Name == type && !c.destroyed)
                {
                    return c;
                }
            }
            return null;
        }

        public T[] GetComponents<T>()
        {
            List<T> list = new List<T>();
            foreach (Component c in components)
            {
                if (c is T && !c.destroyed)
                {
                    list.Add((T)(object)c);
                }
            }
            return list.ToArray();
        }

        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            T[] all = GetComponentsInChildren<T>(includeInactive);
            return all.Length > 0 ? all[0] : default(T);
        }

        public Component GetComponentInChildren(Type type, bool includeInactive = false)
        {
            foreach (Component c in _transform.Walk(includeInactive))
            {
                if (type.IsInstanceOfType(c))
                {
                    return c;
                }
            }
            return null;
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            List<T> list = new List<T>();
            foreach (Component c in _transform.Walk(includeInactive))
            {
                if (c is T)
                {
                    list.Add((T)(object)c);
                }
            }
            return list.ToArray();
        }

        public static GameObject Find(string name)
        {
            bool rooted = name.StartsWith("/");
            string[] path = name.Trim('/').Split('/');
            foreach (GameObject go in EngineLoop.Objects())
            {
                if (go.name != path[0] || !go.activeInHierarchy || (rooted && go.transform.parent != null))
                {
                    continue;
                }
                Transform t = path.Length == 1 ? go.transform : go.transform.Find(string.Join("/", path, 1, path.Length - 1));
                if (t != null && t.gameObject.activeInHierarchy)
                {
                    return t.gameObject;
                }
            }
            return null;
        }

        internal override void DestroyNow()
        {
            if (destroyed)
            {
                return;
            }
            for (int i = _transform.childCount - 1; i >= 0; i--)
            {
                _transform.GetChild(i).gameObject.DestroyNow();
            }
            foreach (Component c in components.ToArray())
            {
                if (!(c is Transform))
                {
                    c.DestroyNow();
                }
            }
            _transform.SetParent(null);
            _transform.destroyed = true;
            destroyed = true;
            EngineLoop.Unregister(this);
        }

        protected override Object Clone()
        {
            return CloneUnder(null);
        }

        GameObject CloneUnder(Transform parent)
        {
            GameObject copy = new GameObject(name);
            copy.layer = layer;
            copy.tag = tag;
            copy._activeSelf = _activeSelf;
            copy._transform.SetParent(parent, false);
            copy._transform.localPosition = _transform.localPosition;
            copy._transform.localRotation = _transform.localRotation;
            copy._transform.localScale = _transform.localScale;
            foreach (Component c in components)
            {
                if (c is Transform || c.destroyed)
                {
                    continue;
                }
                Component cc = c.CopyFor(copy);
                copy.components.Add(cc);
            }
            for (int i = 0; i < _transform.childCount; i++)
            {
                _transform.GetChild(i).gameObject.CloneUnder(copy._transform);
            }
            if (parent == null)
            {
                foreach (Component c in copy.GetComponentsInChildren<Component>(true))
                {
                    if (!(c is Transform))
                    {
                        EngineLoop.Added(c);
                    }
                }
            }
            return copy;
        }
    }
}
