// Stand-in for UnityEngine.Object: a destroyed object equals null.
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public string name { get; set; }

        public static bool operator ==(Object a, Object b)
        {
            return IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return other is Object o && this == o;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        private static bool IsNull(Object o)
        {
            return ReferenceEquals(o, null) || o.destroyed;
        }

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            return StandIn.Instantiate(original, parent, null);
        }

        /// <summary>
        /// The rotation is ignored here, whereas Unity gives the copy that rotation.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return StandIn.Instantiate(original, null, position);
        }

        /// <summary>
        /// Destroys a GameObject at the end of the frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            // Only a GameObject is destroyed here, and a component passed in is ignored, whereas
            // Unity removes that component from its object.
            if (obj is GameObject gameObject)
            {
                StandIn.doomed.Add(gameObject);
            }
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return FindObjectsOfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// The components of type T on the scene's active objects, in hierarchy order.
        /// </summary>
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return StandIn.roots.ToList().SelectMany(r => r.GetComponentsInChildren<T>()).ToArray();
        }
    }
}
