// Stand-in for FairyGUI's UIPackage: a package is a plain JSON description (the one .json asset of the desc bundle)
// of components, their children and controllers, and sounds whose assets are in the res bundle; URLs are ui://<pkg>/<item>.
using System.Collections.Generic;
using System.Text.Json;
using UnityEngine;

namespace FairyGUI
{
    public class UIPackage
    {
        public delegate Object LoadResource(string name, string extension, System.Type type);

        static readonly Dictionary<string, UIPackage> _packages = new Dictionary<string, UIPackage>();
        static Stage _stage;

        JsonElement _desc;
        AssetBundle _res;
        readonly Dictionary<string, AudioClip> _clips = new Dictionary<string, AudioClip>();

        public string name { get; private set; }

        /// <summary>Packages belong to the stage: a fresh engine starts with none.</summary>
        static Dictionary<string, UIPackage> Packages()
        {
            if (_stage != Stage.inst)
            {
                _stage = Stage.inst;
                _packages.Clear();
            }
            return _packages;
        }

        /// <summary>Adds the package that the desc bundle describes; a package of the same name stays as it was.</summary>
        public static UIPackage AddPackage(AssetBundle desc, AssetBundle res)
        {
            string text = null;
            foreach (string asset in desc.GetAllAssetNames())
            {
                if (asset.EndsWith(".json"))
                {
                    text = desc.LoadAsset<TextAsset>(asset).text;
                }
            }
            JsonElement root = JsonDocument.Parse(text).RootElement;
            string pkgName = root.GetProperty("name").GetString();
            UIPackage pkg;
            if (!Packages().TryGetValue(pkgName, out pkg))
            {
                pkg = new UIPackage { name = pkgName, _desc = root, _res = res };
                _packages[pkgName] = pkg;
            }
            return pkg;
        }

        public static UIPackage GetByName(string name)
        {
            UIPackage pkg;
            Packages().TryGetValue(name, out pkg);
            return pkg;
        }

        /// <summary>A new object built from the package's component, or null if the package or component is missing.</summary>
        public static GObject CreateObject(string pkgName, string resName)
        {
            UIPackage pkg = GetByName(pkgName);
            JsonElement def;
            if (pkg == null || !pkg.TryComponent(resName, out def))
            {
                return null;
            }
            GObject obj = pkg.Build(def);
            obj.name = resName;
            return obj;
        }

        /// <summary>The asset of ui://<pkg>/<item>: a sound's AudioClip, null if the res bundle lacks it or there is no such sound.</summary>
        public static object GetItemAssetByURL(string url)
        {
            int slash = url != null && url.StartsWith("ui://") ? url.IndexOf('/', 5) : -1;
            if (slash < 0)
            {
                return null;
            }
            UIPackage pkg = GetByName(url.Substring(5, slash - 5));
            return pkg != null ? pkg.GetSound(url.Substring(slash + 1)) : null;
        }

        AudioClip GetSound(string item)
        {
            AudioClip clip;
            if (_clips.TryGetValue(item, out clip))
            {
                return clip;
            }
            JsonElement sounds;
            if (!_desc.TryGetProperty("sounds", out sounds))
            {
                return null;
            }
            foreach (JsonElement s in sounds.EnumerateArray())
            {
                if (s.GetString() == item && _res != null && _res.Contains(item))
                {
                    clip = new AudioClip { name = item };
                    _clips[item] = clip;
                }
            }
            return clip;
        }

        bool TryComponent(string resName, out JsonElement def)
        {
            JsonElement components;
            def = default(JsonElement);
            return _desc.TryGetProperty("components", out components) && components.TryGetProperty(resName, out def);
        }

        /// <summary>An object of the description's type (or that of its src component), with the src's values, then its own.</summary>
        GObject Build(JsonElement def)
        {
            JsonElement src;
            if (def.TryGetProperty("src", out src))
            {
                TryComponent(src.GetString(), out src);
            }
            GObject obj;
            switch (Str(def, "type") ?? (src.ValueKind == JsonValueKind.Object ? Str(src, "type") : null))
            {
                case "button": obj = new GButton(); break;
                case "progress": obj = new GProgressBar(); break;
                case "text": obj = new GTextField(); break;
                case "loader": obj = new GLoader(); break;
                case "component": case null: obj = new GComponent(); break;
                default: obj = new GObject(); break;
            }
            foreach (JsonElement part in new[] { src, def })
            {
                if (part.ValueKind == JsonValueKind.Object)
                {
                    Apply(obj, part);
                }
            }
            return obj;
        }

        /// <summary>Sets the values that the description gives; a component gets its controllers and children.</summary>
        void Apply(GObject obj, JsonElement def)
        {
            obj.name = Str(def, "name") ?? obj.name;
            obj.text = Str(def, "text") ?? obj.text;
            obj.x = Num(def, "x", obj.x);
            obj.y = Num(def, "y", obj.y);
            obj.width = Num(def, "width", obj.width);
            obj.height = Num(def, "height", obj.height);
            if (obj is GLoader)
            {
                ((GLoader)obj).url = Str(def, "url") ?? ((GLoader)obj).url;
            }
            if (obj is GProgressBar)
            {
                GProgressBar bar = (GProgressBar)obj;
                bar.max = Num(def, "max", (float)bar.max);
                bar.value = Num(def, "value", (float)bar.value);
            }
            GComponent com = obj as GComponent;
            JsonElement list;
            if (com != null && def.TryGetProperty("controllers", out list))
            {
                foreach (JsonElement c in list.EnumerateArray())
                {
                    Controller ctrl = new Controller { name = Str(c, "name") };
                    foreach (JsonElement page in c.GetProperty("pages").EnumerateArray())
                    {
                        ctrl.pages.Add(page.GetString());
                    }
                    com.controllers.Add(ctrl);
                }
            }
            if (com != null && def.TryGetProperty("children", out list))
            {
                foreach (JsonElement c in list.EnumerateArray())
                {
                    com.AddChild(Build(c));
                }
            }
        }

        static string Str(JsonElement def, string key)
        {
            JsonElement v;
            return def.TryGetProperty(key, out v) ? v.GetString() : null;
        }

        static float Num(JsonElement def, string key, float otherwise)
        {
            JsonElement v;
            return def.TryGetProperty(key, out v) ? v.GetSingle() : otherwise;
        }
    }
}
