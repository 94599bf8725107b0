// Stand-in for UnityEngine.RectTransform and RectOffset, as far as DelegateFactory names them (a delegate type and a getter's value type).
namespace UnityEngine
{
    public class RectTransform : Transform
    {
        public delegate void ReapplyDrivenProperties(RectTransform driven);
    }

    public class RectOffset
    {
    }
}
