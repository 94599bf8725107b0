// Stand-in for UnityEngine.Events: the UnityAction delegate type that DelegateFactory names.
namespace UnityEngine.Events
{
    public delegate void UnityAction();
}
