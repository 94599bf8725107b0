// Stand-in for UnityEngine.GUILayout: immediate-mode GUI calls draw nothing here.
namespace UnityEngine
{
    public static class GUILayout
    {
        public static void Label(string text)
        {
        }
    }
}
