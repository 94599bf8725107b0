// Stand-in for UnityEngine.Resources: returns what was registered for a path (and not destroyed since), else null, as Unity does for a missing asset.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class ResourceRequest : AsyncOperation
    {
        public Object asset { get; private set; }

        internal ResourceRequest(Object asset)
        {
            this.asset = asset;
            isDone = true;
        }
    }

    public static class Resources
    {
        static readonly Dictionary<string, Object> _assets = new Dictionary<string, Object>();

        /// <summary>The stand-in's own (not a Unity API): the host or a test puts an asset at a path; null takes it away.</summary>
        public static void Register(string path, Object asset)
        {
            if (asset == null)
            {
                _assets.Remove(path);
            }
            else
            {
                _assets[path] = asset;
            }
        }

        public static Object Load(string path)
        {
            return Load(path, typeof(Object));
        }

        public static Object Load(string path, Type systemTypeInstance)
        {
            Object asset;
            return _assets.TryGetValue(path, out asset) && asset != null && systemTypeInstance.IsInstanceOfType(asset) ? asset : null;
        }

        public static ResourceRequest LoadAsync(string path)
        {
            return new ResourceRequest(Load(path));
        }

        public static ResourceRequest LoadAsync<T>(string path) where T : Object
        {
            return new ResourceRequest(Load(path, typeof(T)));
        }

        /// <summary>Every asset of the type registered at the path or in the folder below it.</summary>
        public static Object[] LoadAll(string path, Type systemTypeInstance)
        {
            List<Object> all = new List<Object>();
            foreach (KeyValuePair<string, Object> a in _assets)
            {
                if ((a.Key == path || a.Key.StartsWith(path.TrimEnd('/') + "/")) && a.Value != null && systemTypeInstance.IsInstanceOfType(a.Value))
                {
                    all.Add(a.Value);
                }
            }
            return all.ToArray();
        }
    }
}
