// Stand-in for UnityEngine.GameObject: components, activity, layer and lookup by name.
using System;
using System.Collections.Generic;
using System.Reflection;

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

        /// <summary>
        /// Any int is kept, while Unity accepts only layers 0 to 31.
        /// </summary>
        public int layer { get; set; }

        /// <summary>
        /// Any string is kept, while Unity rejects a tag that is not defined in the project.
        /// </summary>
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

        public bool active
        {
            get { return activeSelf; }
            set { SetActive(value); }
        }

        public void SetActiveRecursively(bool state)
        {
            for (int i = 0; i < _transform.childCount; i++)
            {
                _transform.GetChild(i).gameObject.SetActiveRecursively(state);
            }
            SetActive(state);
        }

        public bool CompareTag(string tag)
        {
            // This is a plain string compare, while Unity reports an error when the tag is not
            // defined.
            return this.tag == tag;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type componentType)
        {
            // Components that the type requires by attribute are not added alongside it, as Unity
            // would add them.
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
            Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
            GameObject copy = CloneUnder(null, copies);
            foreach (Object c in copies.Values)
            {
                if (c is Component && !(c is Transform))
                {
                    Remap((Component)c, copies);
                }
            }
            foreach (Component c in copy.GetComponentsInChildren<Component>(true))
            {
                if (!(c is Transform))
                {
                    EngineLoop.Added(c);
                }
            }
            return copy;
        }

        /// <summary>Points a copy's fields at the copies of the objects copied with it, as Unity's Instantiate does.</summary>
        static void Remap(Component c, Dictionary<Object, Object> copies)
        {
            for (Type t = c.GetType(); t != typeof(Object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    Object value = f.GetValue(c) as Object;
                    Object mapped;
                    if (!ReferenceEquals(value, null) && copies.TryGetValue(value, out mapped))
                    {
                        f.SetValue(c, mapped);
                    }
                }
            }
        }

        GameObject CloneUnder(Transform parent, Dictionary<Object, Object> copies)
        {
            // Every copy keeps its original's name, while Unity appends "(Clone)" to the top
            // copy's name.
            GameObject copy = new GameObject(name);
            copies[this] = copy;
            copies[_transform] = copy._transform;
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
                copies[c] = cc;
                copy.components.Add(cc);
            }
            for (int i = 0; i < _transform.childCount; i++)
            {
                _transform.GetChild(i).gameObject.CloneUnder(copy._transform, copies);
            }
            return copy;
        }
    }
}
