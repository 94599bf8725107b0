// Stand-in for UnityEngine.Texture2D: a picture that nothing draws.
namespace UnityEngine
{
    public class Texture2D : Object
    {
    }
}
