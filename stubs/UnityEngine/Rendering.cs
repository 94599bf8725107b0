// Stand-in for UnityEngine.Material and UnityEngine.Rendering.BlendMode: material properties are kept, nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Material : Object
    {
        readonly Dictionary<string, float> _floats = new Dictionary<string, float>();
        readonly Dictionary<string, Texture> _textures = new Dictionary<string, Texture>();

        public Material(Shader shader)
        {
            this.shader = shader;
        }

        public Shader shader { get; set; }
        public Texture mainTexture { get; set; }
        /// <summary>
        /// Always 2000 until set, whatever the shader; Unity reports the shader's own queue unless
        /// one was set.
        /// </summary>
        public int renderQueue { get; set; } = 2000;

        public void SetTexture(string name, Texture value)
        {
            _textures[name] = value;
        }

        public void SetFloat(string name, float value)
        {
            _floats[name] = value;
        }
    }
}

namespace UnityEngine.Rendering
{
    public enum BlendMode
    {
    }
}
