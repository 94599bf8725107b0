// Stand-in for UnityEngine.HideFlags: how an object is kept out of saves; kept as state on Object.
namespace UnityEngine
{
    public enum HideFlags
    {
        DontSave = 52
    }
}
