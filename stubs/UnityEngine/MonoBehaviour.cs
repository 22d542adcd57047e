// Stand-in for UnityEngine.MonoBehaviour: its messages are sent by StandIn.
using System.Collections;

namespace UnityEngine
{
    public class MonoBehaviour : Component
    {
        internal bool awoken, enabledNow, started;

        /// <summary>
        /// Runs to the first yield at once; stops when this object is inactive or destroyed.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            StandIn.Coroutine coroutine = new StandIn.Coroutine { owner = this, routine = routine };
            StandIn.coroutines.Add(coroutine);
            coroutine.Resume();
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }
}
