// Stand-in for UnityEngine.WaitForSeconds: a coroutine yields it to wait in game time.
namespace UnityEngine
{
    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}
