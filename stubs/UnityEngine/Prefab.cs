// Stand-in for prefab assets in asset bundles (part of the AssetBundle stand-in, not a Unity API): a *.prefab file is plain
// text, one line per object, "<path>: <Component> <Component> ..." with "." for the root and component types by name
// (UnityEngine's, or the game's by full name); an empty file is a blank placeholder. A prefab sits under an inactive
// root, out of the scene, until it is instantiated.
using System;
using System.Reflection;

namespace UnityEngine
{
    static class Prefab
    {
        internal static GameObject Build(string name, string text)
        {
            GameObject holder = new GameObject(name);
            holder.SetActive(false);
            GameObject root = new GameObject(name);
            root.transform.SetParent(holder.transform, false);
            foreach (string line in text.Split('\n'))
            {
                int colon = line.IndexOf(':');
                if (colon < 0)
                {
                    continue;
                }
                Transform t = root.transform;
                foreach (string part in line.Substring(0, colon).Trim().Split('/'))
                {
                    if (part == "." || part == "")
                    {
                        continue;
                    }
                    Transform child = t.Find(part);
                    if (child == null)
                    {
                        child = new GameObject(part).transform;
                        child.SetParent(t, false);
                    }
                    t = child;
                }
                foreach (string type in line.Substring(colon + 1).Split(new[] { ' ', ',', '\t', '\r' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    t.gameObject.AddComponent(ComponentType(type));
                }
            }
            return root;
        }

        static Type ComponentType(string name)
        {
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type t = a.GetType(name) ?? a.GetType("UnityEngine." + name);
                if (t != null && typeof(Component).IsAssignableFrom(t))
                {
                    return t;
                }
            }
            throw new ArgumentException("Prefab: no component type " + name);
        }
    }
}
