// Stand-in for UnityEngine.Material and UnityEngine.Rendering.BlendMode: material properties are kept, nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Material : Object
    {
        readonly Dictionary<string, float> _floats = new Dictionary<string, float>();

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
