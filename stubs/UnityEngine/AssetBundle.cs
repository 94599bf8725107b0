// Stand-in for UnityEngine.AssetBundle and TextAsset: a bundle is a zip archive of named assets (the repository keeps
// them as plain files in a folder named like the bundle; the build or the server zips the folder). A *.prefab asset
// loads as a GameObject (Prefab.cs), a *.unity asset is a scene that Application.LoadLevel*Async can load, any other
// asset loads as a TextAsset.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        readonly byte[] _bytes;

        internal TextAsset(byte[] bytes)
        {
            _bytes = bytes;
        }

        public string text
        {
            get { return Encoding.UTF8.GetString(_bytes); }
        }

        public byte[] bytes
        {
            get { return _bytes; }
        }
    }

    public class AssetBundle : Object
    {
        static readonly List<AssetBundle> _loaded = new List<AssetBundle>();

        /// <summary>Asset paths as packed, with their contents; an asset's name keeps its case.</summary>
        readonly Dictionary<string, byte[]> _assets = new Dictionary<string, byte[]>();
        /// <summary>The assets loaded so far: a second load hands out the same object.</summary>
        readonly Dictionary<string, Object> _objects = new Dictionary<string, Object>();

        AssetBundle(byte[] data)
        {
            using (ZipArchive zip = new ZipArchive(new MemoryStream(data), ZipArchiveMode.Read))
            {
                foreach (ZipArchiveEntry e in zip.Entries)
                {
                    if (e.FullName.EndsWith("/"))
                    {
                        continue;
                    }
                    using (Stream s = e.Open())
                    {
                        MemoryStream m = new MemoryStream();
                        s.CopyTo(m);
                        _assets[e.FullName] = m.ToArray();
                    }
                }
            }
            _loaded.Add(this);
        }

        /// <summary>Whether a loaded bundle holds the scene (an asset named "<scene>.unity").</summary>
        internal static bool HoldsScene(string scene)
        {
            foreach (AssetBundle ab in _loaded)
            {
                if (ab.Contains(scene + ".unity"))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>Null when the data is no bundle, as Unity answers.</summary>
        public static AssetBundle LoadFromMemory(byte[] binary)
        {
            try
            {
                return new AssetBundle(binary);
            }
            catch (InvalidDataException)
            {
                Debug.LogError("AssetBundle: data is not a bundle");
                return null;
            }
        }

        public static AssetBundle LoadFromFile(string path)
        {
            if (!File.Exists(path))
            {
                Debug.LogError("AssetBundle: unable to open " + path);
                return null;
            }
            AssetBundle ab = LoadFromMemory(File.ReadAllBytes(path));
            if (ab != null)
            {
                ab.name = Path.GetFileName(path);
            }
            return ab;
        }

        public static AssetBundleCreateRequest LoadFromFileAsync(string path)
        {
            return new AssetBundleCreateRequest(LoadFromFile(path));
        }

        public static AssetBundleCreateRequest LoadFromMemoryAsync(byte[] binary)
        {
            return new AssetBundleCreateRequest(LoadFromMemory(binary));
        }

        /// <summary>Asset paths in lower case, as Unity reports them.</summary>
        public string[] GetAllAssetNames()
        {
            List<string> names = new List<string>();
            foreach (string path in _assets.Keys)
            {
                names.Add(path.ToLowerInvariant());
            }
            return names.ToArray();
        }

        public bool Contains(string name)
        {
            return Find(name) != null;
        }

        /// <summary>Finds an asset by its path, its file name, or its file name without extensions, in any case.</summary>
        string Find(string name)
        {
            StringComparer n = StringComparer.OrdinalIgnoreCase;
            foreach (string path in _assets.Keys)
            {
                if (n.Equals(path, name) || n.Equals(path.Substring(path.LastIndexOf('/') + 1), name) || n.Equals(AssetName(path), name))
                {
                    return path;
                }
            }
            return null;
        }

        static string AssetName(string path)
        {
            string file = path.Substring(path.LastIndexOf('/') + 1);
            int dot = file.IndexOf('.');
            return dot > 0 ? file.Substring(0, dot) : file;
        }

        public Object LoadAsset(string name)
        {
            return LoadAsset(name, typeof(Object));
        }

        /// <summary>A prefab reads as a GameObject, any other asset as a TextAsset; an asset of another type is not in the bundle.</summary>
        public Object LoadAsset(string name, Type type)
        {
            string path = Find(name);
            bool prefab = path != null && path.EndsWith(".prefab");
            if (path == null || !type.IsAssignableFrom(prefab ? typeof(GameObject) : typeof(TextAsset)))
            {
                return null;
            }
            Object asset;
            if (!_objects.TryGetValue(path, out asset) || asset == null)
            {
                asset = prefab ? Prefab.Build(AssetName(path), Encoding.UTF8.GetString(_assets[path])) : new TextAsset(_assets[path]) { name = AssetName(path) };
                _objects[path] = asset;
            }
            return asset;
        }

        public T LoadAsset<T>(string name) where T : Object
        {
            return LoadAsset(name, typeof(T)) as T;
        }

        public AssetBundleRequest LoadAssetAsync(string name, Type type)
        {
            return new AssetBundleRequest(LoadAsset(name, type));
        }

        public T[] LoadAllAssets<T>() where T : Object
        {
            List<T> list = new List<T>();
            foreach (string path in _assets.Keys)
            {
                T t = LoadAsset(path, typeof(T)) as T;
                if (t != null)
                {
                    list.Add(t);
                }
            }
            return list.ToArray();
        }

        public Object mainAsset
        {
            get { return null; }
        }

        /// <summary>With unloadAllLoadedObjects the assets loaded from the bundle are destroyed too.</summary>
        public void Unload(bool unloadAllLoadedObjects)
        {
            _assets.Clear();
            _loaded.Remove(this);
            if (unloadAllLoadedObjects)
            {
                foreach (Object asset in _objects.Values)
                {
                    DestroyImmediate(asset is GameObject ? ((GameObject)asset).transform.root.gameObject : asset);
                }
            }
            _objects.Clear();
        }
    }

    public class AssetBundleCreateRequest : AsyncOperation
    {
        public AssetBundle assetBundle { get; private set; }

        internal AssetBundleCreateRequest(AssetBundle bundle)
        {
            assetBundle = bundle;
            isDone = true;
        }
    }

    public class AssetBundleRequest : AsyncOperation
    {
        public Object asset { get; private set; }

        internal AssetBundleRequest(Object asset)
        {
            this.asset = asset;
            isDone = true;
        }
    }
}
