// Stand-in for UnityEngine.Object: names, instantiation, destruction at frame end, lookups.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// DontDestroyOnLoad does nothing here, unlike Unity, which keeps the object through scene
    /// loads. DestroyImmediate ignores allowDestroyingAssets, whereas Unity refuses to destroy an
    /// asset unless that flag is true.
    /// </summary>
    public class Object
    {
        static int _nextId = 1;
        readonly int _id = _nextId++;
        string _name = "";
        internal bool destroyed;

        public virtual string name
        {
            get { return _name; }
            set { _name = value; }
        }

        public HideFlags hideFlags { get; set; }

        public override string ToString()
        {
            return name + " (" + GetType().FullName + ")";
        }

        public override bool Equals(object other)
        {
            return ReferenceEquals(this, other) || (other == null && destroyed);
        }

        public override int GetHashCode()
        {
            return _id;
        }

        static bool IsNull(Object o)
        {
            return ReferenceEquals(o, null) || o.destroyed;
        }

        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            if (an || bn)
            {
                return an && bn;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object o)
        {
            return !IsNull(o);
        }

        public static void Destroy(Object obj, float t = 0f)
        {
            if (!IsNull(obj))
            {
                EngineLoop.ScheduleDestroy(obj, t);
            }
        }

        public static void DestroyObject(Object obj, float t = 0f)
        {
            Destroy(obj, t);
        }

        public static void DestroyImmediate(Object obj, bool allowDestroyingAssets = false)
        {
            if (!IsNull(obj))
            {
                obj.DestroyNow();
            }
        }

        /// <summary>Releases the object now: behaviours are told, the hierarchy goes with it.</summary>
        internal virtual void DestroyNow()
        {
            destroyed = true;
        }

        public static void DontDestroyOnLoad(Object target)
        {
        }

        /// <summary>Copies the object; a GameObject or a component is copied with its whole hierarchy.</summary>
        protected virtual Object Clone()
        {
            Object copy = (Object)MemberwiseClone();
            copy.destroyed = false;
            return copy;
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            Object copy = original.Clone();
            copy.name = original.name + "(Clone)";
            return (T)copy;
        }

        public static Object Instantiate(Object original)
        {
            return Instantiate<Object>(original);
        }

        static Transform TransformOf(Object o)
        {
            return o is GameObject ? ((GameObject)o).transform : (o as Component)?.transform;
        }

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            T copy = Instantiate(original);
            Transform t = TransformOf(copy);
            if (t != null)
            {
                t.SetParent(parent, false);
            }
            return copy;
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            T copy = Instantiate(original);
            Transform t = TransformOf(copy);
            if (t != null)
            {
                t.position = position;
                t.rotation = rotation;
            }
            return copy;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return (T)FindObjectOfType(typeof(T));
        }

        public static Object FindObjectOfType(Type type)
        {
            foreach (GameObject go in EngineLoop.Objects())
            {
                if (!go.activeInHierarchy)
                {
                    continue;
                }
                if (type.IsInstanceOfType(go))
                {
                    return go;
                }
                Component c = go.GetComponent(type);
                if (c != null)
                {
                    return c;
                }
            }
            return null;
        }
    }
}
