// Stand-in for Unity's player: scene loading, the frame loop, messages, coroutines and copies.
// Besides Unity's own names this is all the start uses: build a scene, set a field, step frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using DG.Tweening;

namespace UnityEngine
{
    public static class StandIn
    {
        /// <summary>
        /// Game time that one frame moves on.
        /// </summary>
        public const float FrameTime = 0.02f;

        /// <summary>
        /// Slack for game time summed from float steps, so a wait or a tween ends on its frame.
        /// </summary>
        internal const float TimeTolerance = 0.0001f;

        /// <summary>
        /// Builds the scene for an index; the start sets it.
        /// </summary>
        public static Action<int> BuildScene;

        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<GameObject> doomed = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static bool building;
        internal static int sceneToLoad = -1;

        private const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        private static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        private static int frame;

        /// <summary>
        /// Destroys the scene, builds the one for index with every field set, then runs Awake and
        /// OnEnable on its active behaviours.
        /// </summary>
        public static void Load(int index)
        {
            roots.ToList().ForEach(r => r.Remove());
            coroutines.Clear();

            building = true;
            BuildScene(index);
            building = false;

            roots.ToList().ForEach(r => Notify(r, true));
        }

        /// <summary>
        /// Keeps an object out of the scene as a prefab: not found, not updated, only copied.
        /// </summary>
        public static void Prefab(GameObject gameObject)
        {
            gameObject.prefab = true;
        }

        /// <summary>
        /// Sets serialized fields by name, as a scene or an asset holds them.
        /// </summary>
        public static T Set<T>(T target, params (string field, object value)[] fields)
        {
            foreach ((string field, object value) in fields)
            {
                FieldInfo info = null;

                for (Type type = target.GetType(); info == null && type != null; type = type.BaseType)
                {
                    info = type.GetField(field, Members);
                }

                (info ?? throw new MissingFieldException(target.GetType().Name, field)).SetValue(target, value);
            }

            return target;
        }

        /// <summary>
        /// One frame: Start, Update, due coroutines, tweens, then Destroy and a scene load.
        /// </summary>
        public static void Step()
        {
            Time.time = ++frame * FrameTime;
            MonoBehaviour[] behaviours = Object.FindObjectsOfType<MonoBehaviour>();
            List<Coroutine> due = coroutines.ToList();

            foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.started && b.gameObject.activeInHierarchy))
            {
                behaviour.started = true;
                Send(behaviour, "Start");
            }

            foreach (MonoBehaviour behaviour in behaviours.Where(b => b.gameObject.activeInHierarchy))
            {
                Send(behaviour, "Update");
            }

            foreach (Coroutine coroutine in due.Where(c => coroutines.Contains(c) && Time.time + TimeTolerance >= c.resumeAt))
            {
                coroutine.Resume();
            }

            Tween.running.ToList().ForEach(t => t.Advance(FrameTime));

            while (doomed.Count > 0)
            {
                GameObject gameObject = doomed[0];
                doomed.RemoveAt(0);
                gameObject.Remove();
            }

            if (sceneToLoad >= 0)
            {
                int index = sceneToLoad;
                sceneToLoad = -1;
                Load(index);
            }
        }

        /// <summary>
        /// Calls a method by name, public or not, declared on the target's type or a base type.
        /// </summary>
        internal static void Send(object target, string method, params object[] args)
        {
            Type type = target.GetType();

            if (!methods.TryGetValue((type, method), out MethodInfo info))
            {
                for (Type t = type; info == null && t != null; t = t.BaseType)
                {
                    info = t.GetMethod(method, Members);
                }

                methods[(type, method)] = info;
            }

            info?.Invoke(target, args);
        }

        /// <summary>
        /// Awake (once) and OnEnable on an object that became active, or OnDisable on one that
        /// did not stay so, through its children.
        /// </summary>
        internal static void Notify(GameObject gameObject, bool active)
        {
            if (active && !gameObject.activeInHierarchy)
            {
                return;
            }

            foreach (MonoBehaviour behaviour in gameObject.components.OfType<MonoBehaviour>().ToList())
            {
                if (active && !behaviour.awoken)
                {
                    behaviour.awoken = true;
                    Send(behaviour, "Awake");
                }

                if (behaviour.enabledNow != active)
                {
                    behaviour.enabledNow = active;
                    Send(behaviour, active ? "OnEnable" : "OnDisable");
                }
            }

            foreach (Transform child in gameObject.transform)
            {
                Notify(child.gameObject, active);
            }

            if (!active)
            {
                coroutines.RemoveAll(c => c.owner.gameObject == gameObject);
            }
        }

        /// <summary>
        /// Copies the original's hierarchy with every serialized field, pointing references
        /// inside it at the copies; then Awake and OnEnable run on the copy.
        /// </summary>
        internal static T Instantiate<T>(T original, Transform parent, Vector3? position) where T : Object
        {
            Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
            bool wasBuilding = building;
            building = true;
            GameObject copy = CopyTree(original as GameObject ?? (original as Component).gameObject, copies);

            foreach (KeyValuePair<Object, Object> pair in copies.Where(p => p.Key is Component))
            {
                CopyFields(pair.Key, pair.Value, copies);
            }

            building = wasBuilding;
            copy.transform.SetParent(parent);
            copy.transform.position = position ?? copy.transform.position;

            if (!building)
            {
                Notify(copy, true);
            }

            return (T)copies[original];
        }

        private static GameObject CopyTree(GameObject source, Dictionary<Object, Object> copies)
        {
            GameObject copy = new GameObject(source.name, source.transform.GetType()) { activeSelf = source.activeSelf };
            copies[source] = copy;

            foreach (Component component in source.components)
            {
                copies[component] = component is Transform ? copy.transform : copy.AddComponent(component.GetType());
            }

            foreach (Transform child in source.transform)
            {
                CopyTree(child.gameObject, copies).transform.SetParent(copy.transform);
            }

            return copy;
        }

        private static void CopyFields(object source, object target, Dictionary<Object, Object> copies)
        {
            for (Type type = source.GetType(); type != typeof(Component) && type != typeof(object); type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(Members).Where(f => f.IsPublic || f.IsDefined(typeof(SerializeField))))
                {
                    field.SetValue(target, CopyValue(field.GetValue(source), copies));
                }
            }
        }

        private static object CopyValue(object value, Dictionary<Object, Object> copies)
        {
            switch (value)
            {
                case Object reference:
                    return copies.TryGetValue(reference, out Object copy) ? copy : reference;
                case IList list:
                    IList newList = (IList)Activator.CreateInstance(list.GetType());

                    foreach (object item in list)
                    {
                        newList.Add(CopyValue(item, copies));
                    }

                    return newList;
                case object serializable when serializable.GetType().IsClass && serializable.GetType().IsDefined(typeof(SerializableAttribute), false) && !(serializable is string):
                    object newObject = Activator.CreateInstance(serializable.GetType());
                    CopyFields(serializable, newObject, copies);
                    return newObject;
                default:
                    return value;
            }
        }

        /// <summary>
        /// A running coroutine; it waits for the next frame or for a WaitForSeconds.
        /// </summary>
        internal class Coroutine
        {
            public MonoBehaviour owner;
            public IEnumerator routine;
            public float resumeAt;

            public void Resume()
            {
                if (!routine.MoveNext())
                {
                    coroutines.Remove(this);
                    return;
                }

                resumeAt = Time.time + (routine.Current is WaitForSeconds wait ? wait.seconds : 0);
            }
        }
    }
}
