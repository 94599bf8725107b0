// Stand-in for UnityEngine.Shader: shaders are engine assets, found by name (each a blank placeholder); global shader properties are kept.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Shader : Object
    {
        static readonly Dictionary<string, Shader> _shaders = new Dictionary<string, Shader>();
        static readonly Dictionary<string, object> _globals = new Dictionary<string, object>();

        Shader()
        {
        }

        public static Shader Find(string name)
        {
            Shader s;
            // Any name gives a shader, made on first use and reused after; Unity returns null for
            // a name it cannot find.
            if (!_shaders.TryGetValue(name, out s))
            {
                s = new Shader { name = name };
                _shaders[name] = s;
            }
            return s;
        }

        public static void SetGlobalTexture(string propertyName, Texture tex)
        {
            _globals[propertyName] = tex;
        }

        public static void SetGlobalMatrix(string propertyName, Matrix4x4 mat)
        {
            _globals[propertyName] = mat;
        }

        public static void SetGlobalFloat(string propertyName, float value)
        {
            _globals[propertyName] = value;
        }

        public static void SetGlobalVector(string propertyName, Vector4 vec)
        {
            _globals[propertyName] = vec;
        }

        public static Texture GetGlobalTexture(string propertyName)
        {
            object tex;
            _globals.TryGetValue(propertyName, out tex);
            return tex as Texture;
        }
    }
}
