// Stand-in for a persistent listener of a UnityEvent: a target and its method's name.
using System;

namespace UnityEngine.UI
{
    [Serializable]
    public class PersistentCall
    {
        public Object target;
        public string methodName;
    }
}
