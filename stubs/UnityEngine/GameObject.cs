// Stand-in for UnityEngine.GameObject: components, children through its Transform, activation.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool prefab;

        public Transform transform { get; }
        public bool activeSelf { get; internal set; } = true;

        /// <summary>
        /// False for prefabs and destroyed objects, and under an inactive parent.
        /// </summary>
        public bool activeInHierarchy => activeSelf && !destroyed && !prefab && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// A new root of the scene; RectTransform among the types gives it a RectTransform.
        /// </summary>
        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            transform = components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
            transform.gameObject = this;
            this.components.Add(transform);
            StandIn.roots.Add(this);

            foreach (Type type in components.Where(t => !typeof(Transform).IsAssignableFrom(t)))
            {
                AddComponent(type);
            }
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        /// <summary>
        /// Adds the components it requires first; at run time Awake and OnEnable run at once.
        /// </summary>
        public Component AddComponent(Type type)
        {
            foreach (RequireComponent require in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (!components.Any(require.type.IsInstanceOfType))
                {
                    AddComponent(require.type);
                }
            }

            Component component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);

            if (!StandIn.building)
            {
                StandIn.Notify(this, true);
            }

            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// This object's and its children's components of type T, active objects only.
        /// </summary>
        public T[] GetComponentsInChildren<T>()
        {
            if (!activeInHierarchy)
            {
                return new T[0];
            }

            return components.OfType<T>().Concat(transform.children.ToList().SelectMany(c => c.gameObject.GetComponentsInChildren<T>())).ToArray();
        }

        /// <summary>
        /// Runs OnEnable or OnDisable where activeInHierarchy changes.
        /// </summary>
        public void SetActive(bool value)
        {
            bool wasActive = activeInHierarchy;
            activeSelf = value;

            if (!StandIn.building && wasActive != activeInHierarchy)
            {
                StandIn.Notify(this, value);
            }
        }

        /// <summary>
        /// Calls the named method on every behaviour of this object that has it.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
            {
                StandIn.Send(behaviour, methodName, value);
            }
        }

        /// <summary>
        /// Destroys this object, its children and its components now, after OnDisable.
        /// </summary>
        internal void Remove()
        {
            if (destroyed)
            {
                return;
            }

            StandIn.Notify(this, false);
            transform.SetParent(null);
            StandIn.roots.Remove(this);
            MarkDestroyed();
        }

        private void MarkDestroyed()
        {
            destroyed = true;
            components.ForEach(c => c.destroyed = true);
            transform.children.ForEach(c => c.gameObject.MarkDestroyed());
        }
    }
}
