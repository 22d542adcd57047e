// Stand-in for UnityEngine.Transform: world position, scale and the hierarchy.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        public Vector3 position;
        public Vector3 localScale = Vector3.one;

        internal Transform parent;
        internal readonly List<Transform> children = new List<Transform>();

        /// <summary>
        /// Keeps the world position; null makes it a root of the scene.
        /// </summary>
        public void SetParent(Transform parent)
        {
            if (this.parent != null)
            {
                this.parent.children.Remove(this);
            }
            else
            {
                StandIn.roots.Remove(gameObject);
            }

            this.parent = parent;

            if (parent != null)
            {
                parent.children.Add(this);
            }
            else
            {
                StandIn.roots.Add(gameObject);
            }
        }

        /// <summary>
        /// The children, in order.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return children.ToList().GetEnumerator();
        }
    }
}
