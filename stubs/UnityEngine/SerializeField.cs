// Stand-in for UnityEngine.SerializeField: a private field the scene sets and a copy keeps.
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }
}
