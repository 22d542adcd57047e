// Stand-in for UnityEngine.PropertyAttribute: the base of inspector drawer attributes.
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public abstract class PropertyAttribute : Attribute
    {
    }
}
