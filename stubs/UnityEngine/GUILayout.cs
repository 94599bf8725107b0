// Stand-in for UnityEngine's immediate-mode GUI layout (GUILayout, GUILayoutOption, GUIStyle): nothing is drawn; a style keeps its settings.
namespace UnityEngine
{
    public class GUILayoutOption
    {
    }

    public class GUIStyleState
    {
        public Color textColor { get; set; }
    }

    public class GUIStyle
    {
        public int fontSize { get; set; }
        public bool wordWrap { get; set; }
        public GUIStyleState normal { get; } = new GUIStyleState();
    }

    public static class GUILayout
    {
        /// <summary>
        /// The width is dropped, while Unity's option keeps it for layout.
        /// </summary>
        public static GUILayoutOption Width(float width)
        {
            return new GUILayoutOption();
        }

        public static GUILayoutOption Height(float height)
        {
            return new GUILayoutOption();
        }

        /// <summary>
        /// The position comes back unchanged, while Unity returns it moved by the user's scrolling.
        /// </summary>
        public static Vector2 BeginScrollView(Vector2 scrollPosition, bool alwaysShowHorizontal, bool alwaysShowVertical, params GUILayoutOption[] options)
        {
            return scrollPosition;
        }

        public static void EndScrollView()
        {
        }

        public static void Label(string text)
        {
        }

        public static void Label(string text, GUIStyle style, params GUILayoutOption[] options)
        {
        }
    }
}
