// Stand-in for the UnityEngine.UI namespace, which scripts import and no code here uses: it holds no public type.
namespace UnityEngine.UI
{
    static class Unused
    {
    }
}
