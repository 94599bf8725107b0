// Stand-in for the UnityEngine attributes that the project marks its fields and classes with.
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HeaderAttribute : Attribute
    {
        public int order;

        public HeaderAttribute(string header)
        {
        }
    }

}
